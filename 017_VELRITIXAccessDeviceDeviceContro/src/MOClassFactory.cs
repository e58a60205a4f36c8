using System;
using System.Collections;
using System.Reflection;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// The in-core MO factory.
    /// </summary>
    /// <remarks>
    /// Intended to share DeviceController/Accessor objects within same core process only.
    /// <br>
    /// <br>Because only one instance of this class is in the core process, implemented as
    /// Singleton pattern.
    /// </remarks>
    public class MOClassFactory
    {
        private static readonly MOClassFactory _instance = new MOClassFactory();

        /// <summary>
        /// Hash table for controller definitions per logical MO. The hashtable key corresponds
        /// MO Type: String. The Value is an embeded hash table: controller definition map.
        /// <table border="1">
        /// <tr><td>Key</td><td>Type</td><td></td><td>Value</td><td>Type</td></tr>
        /// <tr><td>controller</td><td>String</td><td></td><td>DeviceController type</td><td>String</td></tr>
        /// <tr><td>accessor</td><td>String</td><td></td><td>Accessor type</td><td>String</td></tr>
        /// </table>
        /// </summary>
        private Hashtable _motype_attr_map = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Hash table for controller instances per logical MO, keyed by instance ID.
        /// The hashtable key: valueType parameter of getObject() method. In this class, the key is
        /// "mainController" or "subController#{TID}" etc.
        /// </summary>
        private Hashtable _moid_moinfo_map = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Hash table for mapping moids per logical MO controller type, keyed by type.
        /// All instances of the type must be same logical MO.
        /// The hashtable key: Controller TypeName
        /// </summary>
        private Hashtable _moctype_moids_map = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Hash table for controller instances per logical MO, keyed by instance.
        /// The hashtable key: The instance of controller, the Value: {moid, hash code of the MO information}
        /// </summary>
        private Hashtable _mobj_moid_map = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Hash table for controller types per physical MO.
        /// The hashtable key: The instance of controller, the Value: controller type name
        /// </summary>
        private Hashtable _moids_moctypes_map = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Registers the two built-in MO types. Each call copies the table it is given into its own
        /// table, so the same table can be cleared and refilled between calls.
        /// </summary>
        private MOClassFactory()
        {
            Hashtable attr;

            attr = new Hashtable(1);
            attr.Add("controller", "com.jalrovik.netadmin.accounting.polling.AccountController");
            registerMOClass("ACCOUNT", attr);

            // Clearing is needed because the "ACCOUNT" entry has already been copied. Without it,
            // "DEVICE" would also get the account controller key.
            attr.Clear();
            attr.Add("controller", "VELRITIX.AccessDevice.DeviceController.DeviceController");
            attr.Add("initializer", "VELRITIX.AccessDevice.DeviceController.DeviceInitializer");
            registerMOClass("DEVICE", attr);
        }

        /// <summary>
        /// Get the singleton instance of this class.
        /// </summary>
        /// <returns>A MOClassFactory instance.</returns>
        public static MOClassFactory Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Register a new MO type that is not defined below.
        /// </summary>
        /// <param name="motype">MO type name. REQUIRED.</param>
        /// <param name="attr">Hashtable contains definitions of DeviceController and Accessor.
        /// All items are:
        /// <table border="0">
        /// <tr><td>Key</td><td>Type</td><td></td><td>Value</td><td>Type</td></tr>
        /// <tr><td>controller</td><td>String</td><td></td><td>DeviceController type</td><td>String</td></tr>
        /// <tr><td>accessor</td><td>String</td><td></td><td>Accessor type</td><td>String</td></tr>
        /// </table>
        /// </param>
        /// <returns>true on success.</returns>
        public bool registerMOClass(string motype, Hashtable attr)
        {
            // A null type, a null table or an empty table is rejected before the lock is taken.
            if (null == motype || null == attr || 0 == attr.Count)
                return false;
            lock (this)
            {
                Hashtable class_attr;

                // The first registration of a type stores a synchronized copy of attr. Later
                // changes to the caller's table do not reach the registry.
                class_attr = (Hashtable)_motype_attr_map[motype];
                if (null == class_attr)
                {
                    class_attr = Hashtable.Synchronized(new Hashtable(attr));
                    _motype_attr_map[motype] = class_attr;
                    return true;
                }
                else
                {
                    string key = null;
                    IEnumerator keys;

                    // Merging is all or nothing. If any key already exists for this type, nothing
                    // is added and the call returns false. Keys already present are never
                    // overwritten.
                    for (keys = attr.Keys.GetEnumerator(); keys.MoveNext();)
                    {
                        key = (string)keys.Current;
                        if (class_attr.ContainsKey(key))
                        {
                            return false;
                        }
                    }
                    foreach (object attr_key in attr.Keys)
                    {
                        class_attr.Add(attr_key, attr[attr_key]);
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Unregister MO type that was registered with registerMOClass().
        /// </summary>
        /// <param name="motype">MO type name in String. REQUIRED.</param>
        /// <param name="attr">Same as attr parameter of registerMOClass(). REQUIRED.</param>
        /// <returns>true on success.</returns>
        public virtual bool unregisterMOClass(string motype, Hashtable attr)
        {
            // This is the same argument check as in registerMOClass. A type with no remaining
            // attributes counts as not registered.
            if (null == motype || null == attr || 0 == attr.Count)
                return false;
            lock (this)
            {
                Hashtable class_attr;

                class_attr = (Hashtable)_motype_attr_map[motype];
                if (null == class_attr
                    || 0 == class_attr.Count)
                {
                    return false;
                }
                {
                    string key = null;
                    string value = null;
                    IEnumerator keys;

                    // The first pass checks every key before any are removed. Every key must be
                    // present and its value must match by string equality, or nothing is removed.
                    // A null value in attr throws here.
                    for (keys = attr.Keys.GetEnumerator(); keys.MoveNext();)
                    {
                        key = (string)keys.Current;
                        value = (string)attr[key];
                        if (!class_attr.ContainsKey(key)
                            || !value.Equals(class_attr[key]))
                        {
                            return false;
                        }
                    }
                    // The second pass removes only the pairs that were checked above. Removing
                    // every key still leaves an empty table under motype, so a later unregister
                    // returns false at the count check.
                    for (keys = attr.Keys.GetEnumerator(); keys.MoveNext();)
                    {
                        key = (string)keys.Current;
                        value = (string)attr[key];
                        if (class_attr.ContainsKey(key)
                            && value.Equals(class_attr[key]))
                        {
                            class_attr.Remove(key);
                        }
                    }
                }
                {
                    String moid;
                    MOClassFactory_Info info = null;

                    // Cached MO info entries whose physical MOID equals the type name are dropped
                    // and cleared. The keys are copied first, so entries can be removed from the
                    // map while the loop continues.
                    for (IEnumerator e = new ArrayList(_moid_moinfo_map.Keys).GetEnumerator(); e.MoveNext();)
                    {
                        moid = (String)e.Current;
                        info = (MOClassFactory_Info)_moid_moinfo_map[moid];
                        if (motype.Equals(info.MOID))
                        {
                            _moid_moinfo_map.Remove(moid);
                            info.clear();
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Get a controller for the specified logical or physical MO.
        /// If specified controller does not exist, new instance is created.
        /// </summary>
        /// <param name="motype">Logical MO type name</param>
        /// <returns>The instance of DeviceController.</returns>
        /// <remarks>A physical MO may have several controller instances which are
        /// not implemented for Logical MO.</remarks>
        public virtual SnmpDeviceController getControllerByType(string motype)
        {
            // This looks up the info cached under the empty-string moid. If none is cached,
            // _getMOInfo returns null and this call throws NullReferenceException.
            return _getMOInfo("").getController(motype);
        }

        /// <summary>
        /// Get a controller for the specified logical or physical MO.
        /// If specified controller does not exist, new instance is created.
        /// </summary>
        /// <param name="moid">MO instance ID</param>
        /// <param name="motype">Logical MO type name</param>
        /// <returns>The instance of DeviceController or null.</returns>
        public virtual SnmpDeviceController getController(String moid, String motype)
        {
            // A default controller is taken from the pool first, only to prove that moid is known.
            // freeController does nothing, so that instance is not returned to the pool.
            SnmpDeviceController controller = getController(moid);

            if (null != controller)
            {
                freeController(controller);
                MOClassFactory_Info moinfo = _getMOInfo(moid);
                if (null == moinfo)
                {
                    return null;
                }
                return moinfo.getController(motype);
            }
            return null;
        }

        /// <summary>
        /// Get a controller for the specified logical or physical MO.
        /// If specified controller does not exist, new instance is created.
        /// </summary>
        /// <param name="moid">MO instance ID</param>
        /// <returns>The instance of DeviceController or null.</returns>
        public virtual SnmpDeviceController getController(String moid)
        {
            MOClassFactory_Info moinfo = _getMOInfo(moid);

            if (null == moinfo)
            {
                return null;
            }
            else
            {
                return moinfo.getController();
            }
        }

        /// <summary>
        /// Get a controller for the specified logical MO.
        /// If specified controller does not exist, new instance is created.
        /// </summary>
        /// <param name="moid">MO instance ID</param>
        /// <param name="validate">If true, not check the argument moid. In this time,
        /// Operation is equal getController(String moid).</param>
        /// <returns>The instance of DeviceController or null.</returns>
        public virtual SnmpDeviceController getController(String moid, bool validate)
        {
            // When validate is true, this delegates to getController(moid). Both branches end up
            // doing the same lookup.
            if (validate)
            {
                return getController(moid);
            }
            MOClassFactory_Info moinfo = _getMOInfo(moid);
            if (null == moinfo)
            {
                return null;
            }
            else
            {
                return moinfo.getController();
            }
        }

        /// <summary>
        /// Get a new DeviceController instance.
        /// </summary>
        /// <param name="motype">MO type name in String. REQUIRED.</param>
        /// <param name="moname">MO instance ID in String. REQUIRED.</param>
        /// <param name="initparam">Initialization parameter. NULLABLE.</param>
        /// <returns>The instance of DeviceController or null.</returns>
        public virtual SnmpDeviceController getController(String motype, String moname, Object initparam)
        {
            // Builds a new instance with no pooling. The type named under "controller" must be
            // resolvable by Type.GetType, which needs an assembly-qualified name unless the type
            // is in the calling assembly or mscorlib. It must also have a public (string, object)
            // constructor.
            Hashtable motype_attr = (Hashtable)_motype_attr_map[motype];
            SnmpDeviceController controller = null;

            if (null == motype_attr)
            {
                return null;
            }
            String class_name = (String)motype_attr["controller"];
            if (null != class_name)
            {
                try
                {
                    Type class_object = Type.GetType(class_name);
                    Type[] constructor_signature = { typeof(string), typeof(object) };
                    Object[] constructor_args = { moname, initparam };

                    // Any failure here is swallowed and reported as null. That covers an
                    // unresolved type, a missing constructor, an exception thrown by the
                    // constructor, or a type that is not an SnmpDeviceController.
                    controller = (SnmpDeviceController)class_object.GetTypeInfo().GetConstructor(
                        constructor_signature).Invoke(constructor_args);
                    class_object = null;
                    constructor_signature = null;
                    constructor_args = null;
                }
                catch (System.Exception)
                {
                }
                class_name = null;
            }
            motype_attr = null;
            return controller;
        }

        /// <summary>
        /// Reserved.
        /// </summary>
        /// <param name="controller"></param>
        public virtual void freeController(IDeviceController controller)
        {
        }

        /// <summary>
        /// Reserved.
        /// </summary>
        /// <param name="moid"></param>
        public virtual void clearMOCache(String moid)
        {
            // The entry is removed whether or not it exists. Pooled controllers are dropped only
            // when an entry was found.
            Object info = _moid_moinfo_map[moid];

            _moid_moinfo_map.Remove(moid);
            MOClassFactory_Info moinfo = (MOClassFactory_Info)info;
            if (null == moinfo)
            {
                return;
            }
            moinfo.clear();
            return;
        }

        /// <summary>
        /// Get a MOClassFactory_Info instance for the MO specified by argument.
        /// </summary>
        /// <param name="moid">MO instance ID</param>
        /// <returns>The instance of MOClassFactory_Info or null.</returns>
        private MOClassFactory_Info _getMOInfo(String moid)
        {
            // A null moid returns null, because Hashtable indexing throws on a null key.
            if (null == moid)
            {
                return null;
            }
            else
            {
                return (MOClassFactory_Info)_moid_moinfo_map[moid];
            }
        }

        /// <summary>
        /// MO information, and control information, for this class.
        /// Holds information that how to the associate controller and MO, etc...
        /// </summary>
        private class MOClassFactory_Info
        {
            // MO factory
            private MOClassFactory _factory;
            // Controller instance container.
            // Key: controller type name, Value: ArrayList which contains controller instances.
            private Hashtable _controllers_map;
            // MO instance ID list.
            private IList _moid_list;
            // MO instance ID of physical MO.
            private String _MOID;
            // MO instance ID of logical MO.
            private String _LMOID;
            // Controller type name.
            private String _CONTROLLERTYPE;
            // Accessor type name.
            private String _ACCESSORTYPE;
            // MO instance name. Logical instance name.
            private String _NAMESPACE;
            // Initialization value. (Initialization parameter)
            private Object _INITVALUE;
            // Max number of pooled controller instances per controller type.
            private int _COUNT = 3;

            internal virtual String NameSpace
            {
                get { return _NAMESPACE; }
                set { _NAMESPACE = value; }
            }

            internal virtual Object InitValue
            {
                get { return _INITVALUE; }
                set { _INITVALUE = value; }
            }

            internal virtual String LMOID
            {
                get { return _LMOID; }
            }

            internal virtual String MOID
            {
                get { return _MOID; }
            }

            public MOClassFactory Factory
            {
                get { return _factory; }
                private set { _factory = value; }
            }

            /// <summary>
            /// The controller and accessor type names are copied from the registry when the info is
            /// built. Later registry changes do not update them.
            /// </summary>
            internal MOClassFactory_Info(MOClassFactory factory, String moid, String lmoid)
            {
                this._factory = factory;
                this._controllers_map = Hashtable.Synchronized(new Hashtable(1));
                this._moid_list = ArrayList.Synchronized(new ArrayList(new ArrayList()));
                this._MOID = moid;
                this._LMOID = lmoid;
                Hashtable attr = (Hashtable)_factory._motype_attr_map[lmoid];
                if (null != attr)
                {
                    this._CONTROLLERTYPE = (string)attr["controller"];
                    this._ACCESSORTYPE = (string)attr["accessor"];
                }
            }

            internal virtual SnmpDeviceController getController()
            {
                return _getController(_LMOID, _CONTROLLERTYPE);
            }

            internal virtual SnmpDeviceController getController(String controllertype)
            {
                Hashtable attr = (Hashtable)_factory._motype_attr_map[controllertype];
                if (null == attr)
                {
                    return null;
                }
                String class_name = (String)attr["controller"];
                if (null != class_name)
                {
                    return _getController(controllertype, class_name);
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// Pooled instances are handed out in first-in, first-out order. Each one handed out is
            /// removed from the pool until it is freed again.
            /// </summary>
            private SnmpDeviceController _getController(String lmoid, String controllertype)
            {
                IList controller_list = (IList)_controllers_map[controllertype];
                SnmpDeviceController controller = null;

                if (null != controller_list && 0 != controller_list.Count)
                // 既に生成済みのインスタンスを利用する
                {
                    object ret_controller = controller_list[0];
                    controller_list.RemoveAt(0);
                    controller = (SnmpDeviceController)ret_controller;
                }

                if (null == controller)
                // 新規インスタンスを生成する
                {
                    // This builds a new instance of the registered type. The lmoid passed in is
                    // used as the MO type for the factory lookup.
                    controller = _factory.getController(lmoid, _NAMESPACE, _INITVALUE);
                }
                if (controller != null)
                {
                    // Records which physical MO and which info object produced the controller. The
                    // hash code tells apart infos that share a MOID.
                    object[] objs = { _MOID, GetHashCode() };
                    _factory._mobj_moid_map[controller] = objs;
                }
                return controller;
            }

            internal virtual void _freeController(SnmpDeviceController controller)
            {
                if (null == controller)
                {
                    return;
                }

                // The pool key is the runtime type's full name. The pool is read with the name
                // given at lookup time, so a controller is reused only if those two names match.
                string controllertype = controller.GetType().FullName;

                IList controller_list = (IList)_controllers_map[controllertype];
                if (null == controller_list)
                {
                    controller_list = ArrayList.Synchronized(new ArrayList(new ArrayList()));
                    _controllers_map[controllertype] = controller_list;
                }
                // At most _COUNT (3) instances are kept per type. A fourth one freed is discarded.
                if (controller_list.Count < _COUNT)
                {
                    controller_list.Add(controller);
                }
                return;
            }

            internal virtual void clear()
            {
                // Locks the synchronized map's root so the values can be enumerated without other
                // writers changing it.
                lock (_controllers_map.SyncRoot)
                {
                    IEnumerator e = _controllers_map.Values.GetEnumerator();
                    for (; e.MoveNext();)
                    {
                        ((IList)e.Current).Clear();
                    }
                    _controllers_map.Clear();
                }
                _moid_list.Clear();
            }
        }
    }
}
