/*
 * Reads adaptor definitions from the Conf/Core.Adaptors.dll.config file through a lazily created
 * singleton and hands out adaptor and target objects built by reflection. While the file is
 * parsed, the nested handler registers each element found inside an adaptor element, keyed by that
 * element's name. Registration stores the element's attributes. If the class is marked allow-close
 * false, it also builds a fixed pool of instances, and GetAdaptor hands these out round-robin. If
 * the class is marked allow-close true, each GetAdaptor call creates a new instance instead.
 * Unregistering moves a name's pool into retiredPools rather than closing it. CloseAdaptors, also
 * reached through Dispose, later closes both live and retired pools.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using OBROVIK.Utility.Resources;
using VELRITIX.AccessDevice.DeviceController.Core.Common.XMLParser;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors
{
    using EmbeddedResources = OBROVIK.Utility.Resources.EmbeddedResourceManager;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
    using System.Xml;

    /**
    *
    * <p>
    * Captures the logic for obtaining implementation objects based
    * on configuration parameters
    * </p>
    *
    */

    public class AdaptorFactory : IDisposable
    {
        /// <summary>
        /// GetSnmpAdaptor, GetTcpAdaptor and GetFtpAdaptor use each member's ToString() name as the
        /// lookup key, so the config elements must be named exactly "Snmp", "Tcp" or "Ftp" to be
        /// found.
        /// </summary>
        public enum ADAPTOR_TYPES
        {
            Snmp = 0,
            Tcp = 1,
            Ftp = 2,
            TCPSendData = 3
        }

        private readonly static EmbeddedResources resources = new EmbeddedResources (Assembly.GetExecutingAssembly ());

        /**{
        *
        * Serves as the singleton instance of AdaptorFactory
        *
        * }
        *
        */

        private static AdaptorFactory instance = null;

        /// <summary>
        /// Creation and Initialize run under a lock on the type object. instance is assigned before
        /// Initialize, so the parse handler can call Instance again on the same thread: it
        /// re-enters the lock, finds the field set and registers into the object being built
        /// instead of creating a second factory.
        /// </summary>
        public static AdaptorFactory Instance
        {
            get
            {
                lock (typeof(AdaptorFactory))
                {
                    if (instance == null)
                    {
                        instance = new AdaptorFactory ();
                        instance.Initialize ();
                    }
                }
                return instance;
            }
        }

        /**{
        *
        * Adaptors Configured
        *
        * }
        *
        */
        private Hashtable adaptorConfigs = new Hashtable ();

        /**{
        *
        * {adaptorid, anAdaptor}
        *
        * }
        *
        */
        private Hashtable adaptorPools = new Hashtable ();

        /**{
        *
        * Pools of unregistered adaptors for each Adaptor type, kept until closed
        *
        * }
        *
        */
        private Hashtable retiredPools;

        /// <summary>
        /// Set by Dispose(bool), so CloseAdaptors runs only once across explicit disposal and the
        /// finalizer.
        /// </summary>
        private bool isDisposed;

        /**{
        *
        * Initialize AdaptorFactory
        *
        * }
        *
        */
        private AdaptorFactory ()
        {
        }

        /**{
       *
       * Initialize and allocate resources for all Adaptors based on the
       * configuration
       *
       * }
       *
       */

        private void Initialize ()
        {
            CreateParser parser = new CreateParser ((DefaultHandler)new AdaptorFactory.AdaptorHandler ());
            // The path is relative, so it resolves against the process's current working
            // directory, not the assembly's folder.
            string configPath = Path.Combine ("Conf", "Core.Adaptors.dll.config");
            parser.Parse (configPath);
        }

        /// <summary>
        /// The cast throws InvalidCastException if the class configured under "Snmp" does not
        /// implement ISnmpAdaptor; a null result passes through as null.
        /// </summary>
        public ISnmpAdaptor GetSnmpAdaptor ()
        {
            return (ISnmpAdaptor)GetAdaptor (ADAPTOR_TYPES.Snmp.ToString ());
        }

        public ITcpAdaptor GetTcpAdaptor ()
        {
            return (ITcpAdaptor)GetAdaptor (ADAPTOR_TYPES.Tcp.ToString ());
        }

        public IFtpAdaptor GetFtpAdaptor ()
        {
            return (IFtpAdaptor)GetAdaptor (ADAPTOR_TYPES.Ftp.ToString ());
        }

        /**{
          *
          * Provides an unbounded Adaptor for the underlying
          * AdaptorType as configured using AdaptorFactory
          *
          * }
          *
          * @param adaptorName
          *
          * @return Adaptor
          *
          *
          */

        public virtual Adaptor GetAdaptor (string adaptorName)
        {
            if (adaptorConfigs == null)
            {
                return null;
            }

            // A pool takes precedence, so names registered with allow-close false return a shared
            // instance from the pool in turn.
            AdaptorPool anAdaptor = (AdaptorPool)adaptorPools [adaptorName];
            if (anAdaptor != null)
            {
                return anAdaptor.NextAdaptor ();
            }

            // With no pool, the name is either unregistered, lacks a class, is marked allow-close
            // true, or had its pools cleared by CloseAdaptors.
            Hashtable adaptorAttr = (Hashtable)adaptorConfigs [adaptorName];
            if (adaptorAttr == null)
            {
                return null;
            }

            string clazz = (string)adaptorAttr ["class"];
            Adaptor rAdaptor = null;

            // Only allow-close true classes are created here, one new instance per call. When
            // class is set, allow-close must be present and be a valid boolean, or Boolean.Parse
            // throws.
            if (clazz != null && Boolean.Parse ((string)adaptorAttr ["allow-close"]))
            {
                try
                {
                    // Any failure, such as Type.GetType returning null for an unknown name or a
                    // type without a public parameterless constructor, is swallowed and null is
                    // returned.
                    rAdaptor = (Adaptor)Activator.CreateInstance (Type.GetType (clazz));
                }
                catch (Exception)
                {
                }
            }

            return rAdaptor;
        }

        /// <summary>
        /// Builds a target by invoking the target-class type's constructor that takes a single
        /// Hashtable, passing targetInfo unchanged. A null or empty targetInfo yields null without
        /// constructing anything.
        /// </summary>
        public virtual Target GetTarget (string adaptorName, Hashtable targetInfo)
        {
            Target target = null;

            Hashtable adaptorAttr = (Hashtable)adaptorConfigs [adaptorName];
            if (adaptorAttr == null)
            {
                return null;
            }

            string targetClazz = (string)adaptorAttr ["target-class"];
            if (targetClazz != null)
            {
                try
                {
                    Type family = Type.GetType (targetClazz);
                    Type[] constTypes = { typeof(Hashtable) };

                    if (targetInfo != null && targetInfo.Count > 0)
                    {
                        object[] consArgs = { targetInfo };
                        target = (Target)family.GetTypeInfo ().GetConstructor (constTypes).Invoke (consArgs);
                    }
                    else
                    {
                        target = null;
                    }
                }
                catch (TargetInvocationException tiEx)
                {
                    // Exceptions thrown inside the invoked constructor, such as Target's
                    // ArgumentException for a missing address, arrive wrapped. The innermost one
                    // is rethrown so callers see it directly.
                    Exception cause = tiEx.GetBaseException ();
                    if (cause != null)
                    {
                        throw cause;
                    }
                    else
                    {
                        target = null;
                    }
                }
                catch (Exception)
                {
                    // Other failures become a null target. For example, an unresolvable class name
                    // makes Type.GetType return null, or a missing Hashtable constructor makes
                    // GetConstructor return null; either way a NullReferenceException is raised
                    // and caught here.
                    target = null;
                }
            }

            return target;
        }

        /**
         *
         * Frees the Adaptor for reuse
         *
         * @param adaptor
         *
         */

        public virtual void FreeAdaptor (Adaptor adaptor)
        {
            lock (this)
            {
            }
        }

        /**
         *
         * Closes all the adaptors in the pool as well as the pools
         * of unregistered adaptors
         *
         */

        public virtual void CloseAdaptors ()
        {
            // Takes the factory lock so this cannot interleave with UnregisterAdaptor moving pools
            // into retiredPools.
            lock (this)
            {
                AdaptorPool anAdaptor;

                foreach (string bName in adaptorPools.Keys)
                {
                    anAdaptor = (AdaptorPool)adaptorPools [bName];
                    if (anAdaptor != null)
                    {
                        anAdaptor.CloseAll ();
                    }
                }

                // adaptorConfigs is left intact. GetAdaptor then returns null for pooled names,
                // and RegisterAdaptor refuses those same names because they are still configured.
                adaptorPools.Clear ();

                if (retiredPools != null)
                {
                    foreach (string cName in retiredPools.Keys)
                    {
                        IList list = (IList)retiredPools [cName];

                        if (list != null)
                        {
                            // count is captured once and index 0 is removed on each pass, so every
                            // pool in the list is taken and closed and the list ends empty. For
                            // example, three retired pools give three passes, each reading
                            // list[0].
                            for (int count = list.Count, i = 0; i < count; i++)
                            {
                                object adaptor = list [0];
                                list.RemoveAt (0);
                                anAdaptor = (AdaptorPool)adaptor;

                                if (anAdaptor != null)
                                {
                                    anAdaptor.CloseAll ();
                                }
                            }
                        }
                    }

                    retiredPools.Clear ();
                }
            }
        }

        /// <summary>
        /// Returns false for null arguments or a name already registered, so the first definition
        /// of a name wins. Otherwise it stores the attributes and builds a pool when the class is
        /// not allow-close.
        /// </summary>
        public virtual bool RegisterAdaptor (string name, Hashtable adaptorAttr)
        {
            if (adaptorConfigs == null || name == null || adaptorAttr == null)
            {
                return false;
            }

            if (adaptorConfigs.ContainsKey (name))
            {
                return false;
            }

            adaptorConfigs [name] = adaptorAttr;
            // Must come after storing the config, because CreateAdaptorPool reads the attributes
            // back from adaptorConfigs.
            CreateAdaptorPool (name);
            return true;
        }

        /// <summary>
        /// Removes the name's config and moves any live pool into retiredPools instead of closing
        /// it, so adaptors already handed out stay open until CloseAdaptors. Returns false if the
        /// name was not registered.
        /// </summary>
        public virtual bool UnregisterAdaptor (string name)
        {
            lock (this)
            {
                if (adaptorConfigs == null || name == null)
                {
                    return false;
                }

                object adaptorAttr = adaptorConfigs [name];
                adaptorConfigs.Remove (name);

                if (adaptorAttr == null)
                {
                    return false;
                }

                // Move the adaptor pool, if any, to the pools awaiting close
                if (adaptorPools != null)
                {
                    object pool = adaptorPools [name];
                    adaptorPools.Remove (name);

                    AdaptorPool anAdaptor = (AdaptorPool)pool;
                    if (anAdaptor != null)
                    {
                        if (retiredPools == null)
                        {
                            // retiredPools is created lazily, on the first unregister that has a
                            // pool to retire.
                            retiredPools = Hashtable.Synchronized (new Hashtable ());
                        }

                        IList gs = null;
                        // Each name keeps a list, so every pool retired under it is kept. For
                        // example, a name registered and unregistered twice ends up with two
                        // pools.
                        gs = (IList)retiredPools [name];

                        if (gs == null)
                        {
                            gs = ArrayList.Synchronized (new ArrayList (new ArrayList ()));
                        }

                        gs.Add (anAdaptor);
                        retiredPools [name] = gs;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// The adaptor element itself only sets the flag. Every element nested inside it becomes
        /// one registration, named after the element and holding all its XML attributes. For
        /// example, &lt;adaptor&gt;&lt;Snmp class="..." allow-close="false"
        /// pool-size="2"/&gt;&lt;/adaptor&gt; registers "Snmp" with a pool of two.
        /// RegisterAdaptor's result is ignored, so a duplicate name is dropped silently.
        /// </summary>
        public class AdaptorHandler : DefaultHandler
        {
            private bool insideAdaptor;

            public override void StartElement (XmlReader reader)
            {
                string elem = reader.Name;

                if ("adaptor".Equals (elem))
                {
                    insideAdaptor = true;
                }
                else if (insideAdaptor)
                {
                    int nAttrs = reader.AttributeCount;
                    Hashtable adaptorAttr = Hashtable.Synchronized (new Hashtable (nAttrs));
                    string name = null, val = null;

                    // Save all the attributes from reader in to the Hashtable
                    for (int i = 0; i < nAttrs; i++)
                    {
                        // MoveToAttribute moves the reader off the element. MoveToElement below
                        // returns it there, so the parser continues from the element node.
                        reader.MoveToAttribute (i);
                        name = reader.Name;
                        val = reader.Value;

                        if (name != null && val != null)
                        {
                            adaptorAttr [name] = val;
                        }
                    }

                    reader.MoveToElement ();

                    name = null;
                    val = null;

                    // Register the adaptor from the adaptor attributes
                    AdaptorFactory.Instance.RegisterAdaptor (elem, adaptorAttr);
                    adaptorAttr = null;
                }
            }

            public override void EndElement (XmlReader reader)
            {
                string elem = reader.Name;
                if ("adaptor".Equals (elem))
                {
                    insideAdaptor = false;
                }
            }
        }

        public void Dispose ()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }

        /// <summary>
        /// Ignores its disposing argument, so the finalizer path closes the pools exactly as
        /// explicit disposal does.
        /// </summary>
        public void Dispose (bool disposing)
        {
            if (!isDisposed)
            {
                CloseAdaptors ();
                isDisposed = true;
            }
        }

        ~AdaptorFactory ()
        {
            Dispose (false);
        }

        /// <summary>
        /// Builds a pool only for a named class with allow-close false. pool-size falls back to 1
        /// when it is missing, unparsable or not positive: "4" gives 4, while "0", "x" or no
        /// attribute gives 1.
        /// </summary>
        private void CreateAdaptorPool (string bName)
        {
            Hashtable adaptorAttr = (Hashtable)adaptorConfigs [bName];

            if (adaptorAttr == null)
            {
                return;
            }

            string clazz = (string)adaptorAttr ["class"];
            if (clazz != null && !Boolean.Parse ((string)adaptorAttr ["allow-close"]))
            {
                int poolSize = 0;

                try
                {
                    poolSize = int.Parse ((string)adaptorAttr ["pool-size"]);
                }
                catch (Exception)
                {
                    poolSize = 1;
                }

                if (poolSize <= 0)
                {
                    poolSize = 1;
                }

                // This would replace an existing pool under the same name, but RegisterAdaptor
                // only calls it for names that are new.
                var pool = new AdaptorPool (this, clazz, poolSize);
                adaptorPools [bName] = pool;
            }
        }

        /**
         *
         * Fixed set of adaptors of one configured class, handed out in turn
         *
         */
        private class AdaptorPool
        {
            /// <summary>
            /// Filled in index order. If creating one instance fails, the remaining slots stay null
            /// and NextAdaptor can hand out null for them.
            /// </summary>
            private Adaptor[] adaptors;
            private string className;
            private int poolSize;
            private int nextIndex;
            private AdaptorFactory owner;

            /// <summary>
            /// A null class name or a non-positive size leaves adaptors null, so NextAdaptor
            /// returns null and CloseAll does nothing. Every created instance starts with
            /// AllowClose false.
            /// </summary>
            public AdaptorPool (AdaptorFactory owner, string className, int poolSize)
            {
                SetOwner (owner);

                if (className == null || poolSize <= 0)
                {
                    return;
                }

                adaptors = new Adaptor[poolSize];
                this.poolSize = poolSize;
                nextIndex = 0;
                this.className = className;

                try
                {
                    // An unknown class name makes Type.GetType return null, so
                    // Activator.CreateInstance throws on the first slot and every slot stays null.
                    Type adaptorType = Type.GetType (className);
                    for (int i = 0; i < poolSize; i++)
                    {
                        adaptors [i] = (Adaptor)Activator.CreateInstance (adaptorType);
                        adaptors [i].AllowClose = false;
                    }
                }
                catch (Exception)
                {
                }
            }

            private void SetOwner (AdaptorFactory owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Round-robin under the pool lock: with poolSize 3, successive calls return slots 0,
            /// 1, 2, 0, 1. The same instance can be held by several callers at once.
            /// </summary>
            public virtual Adaptor NextAdaptor ()
            {
                lock (this)
                {
                    if (adaptors == null)
                    {
                        return null;
                    }

                    if (nextIndex >= poolSize)
                    {
                        nextIndex = 0;
                    }

                    return adaptors [nextIndex++];
                }
            }

            public AdaptorFactory GetOwner ()
            {
                return owner;
            }

            /// <summary>
            /// AllowClose is set to true immediately before Close on each created adaptor. Slots
            /// are not cleared, but the factory removes the pool from adaptorPools or retiredPools
            /// when closing it.
            /// </summary>
            public virtual void CloseAll ()
            {
                lock (this)
                {
                    if (adaptors == null)
                    {
                        return;
                    }

                    for (int i = 0; i < adaptors.Length; i++)
                    {
                        if (adaptors [i] == null)
                        {
                            continue;
                        }

                        adaptors [i].AllowClose = true;
                        adaptors [i].Close ();
                    }
                }
            }
        }
    }
}
