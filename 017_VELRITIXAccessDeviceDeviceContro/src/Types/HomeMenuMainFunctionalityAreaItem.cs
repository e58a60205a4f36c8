/*
 * Describes one item of the home menu's main functionality area by type, name and id, with
 * registered and available flags. The shorter constructors chain into the three-argument one,
 * defaulting the name to an empty string and the id to null. Equals and GetHashCode use only type,
 * name and id, so the flags never affect equality. ToString picks a longer format for identifiable
 * types. Init adds four of the property names to the inherited savePropertiesNames list, leaving
 * out Available.
 */
using System;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.Common;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public sealed class HomeMenuMainFunctionalityAreaItem : BaseDeviceControllerType
    {
        /// <summary>
        /// Null, so an item built without an id equals only items whose id is also null.
        /// </summary>
        public const string NotInitializedId = null;

        private string _id;
        private string _name;
        private bool _registered;
        private bool _available;
        private HomeMenuMainFunctionalityAreaItemType _type;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool Registered
        {
            get { return _registered; }
            set { _registered = value; }
        }

        public bool Available
        {
            get { return _available; }
            set { _available = value; }
        }

        public HomeMenuMainFunctionalityAreaItemType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public HomeMenuMainFunctionalityAreaItem()
        {
        }

        /// <summary>
        /// Name becomes "" rather than null, and "" never equals a null name in Equals.
        /// </summary>
        public HomeMenuMainFunctionalityAreaItem(HomeMenuMainFunctionalityAreaItemType type)
            : this(type, string.Empty)
        {
        }

        public HomeMenuMainFunctionalityAreaItem(HomeMenuMainFunctionalityAreaItemType type, string name)
            : this(type, name, NotInitializedId)
        {
        }

        public HomeMenuMainFunctionalityAreaItem(HomeMenuMainFunctionalityAreaItemType type, string name, string id)
        {
            Id = id;
            Name = name;
            Type = type;
        }

        /// <summary>
        /// Id stays null and Registered stays false; only Available is taken from the caller.
        /// </summary>
        public static HomeMenuMainFunctionalityAreaItem Create(HomeMenuMainFunctionalityAreaItemType type, string name, bool available)
        {
            var item = new HomeMenuMainFunctionalityAreaItem(type, name);
            item.Available = available;
            return item;
        }

        /// <summary>
        /// True for exactly four types; every other type gives false.
        /// </summary>
        public bool IsOptionalFunctionButton()
        {
            return Type == HomeMenuMainFunctionalityAreaItemType.FAX
                || Type == HomeMenuMainFunctionalityAreaItemType.FAX_BOX
                || Type == HomeMenuMainFunctionalityAreaItemType.FAX_POLLING_BOX
                || Type == HomeMenuMainFunctionalityAreaItemType.FIERY;
        }
        /// <summary>
        /// Chooses which ToString format is used.
        /// </summary>
        public bool IsIdentifiable()
        {
            return Type == HomeMenuMainFunctionalityAreaItemType.WIZARD
                || Type == HomeMenuMainFunctionalityAreaItemType.PROGRAM
                || Type == HomeMenuMainFunctionalityAreaItemType.APPLICATION;
        }

        public override bool Equals(object obj)
        {
            bool isValid = false;

            HomeMenuMainFunctionalityAreaItem item = obj as HomeMenuMainFunctionalityAreaItem;
            if (item != null)
            {
                isValid = true;

                var sameType = item.Type == this.Type;

                // Null matches only null; otherwise the comparison is ordinal, so "Copy" and
                // "copy" differ. Id is handled the same way below.
                var sameName = (item.Name == null && this.Name == null)
                      || ((item.Name != null && this.Name != null) && (string.CompareOrdinal(this.Name, item.Name) == 0));
                
                var sameId = (item.Id == null && this.Id == null)
                      || ((item.Id != null && this.Id != null) && (string.CompareOrdinal(this.Id, item.Id) == 0));
                 
                isValid &= sameType && sameName && sameId; 
            }

            return isValid;
        }

        /// <summary>
        /// XORs the same three fields that Equals uses, so equal items hash alike. If Id and Name
        /// are the same string, their hashes cancel and only the type's hash remains.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;

            if (Id != null)
            {
                result ^= Id.GetHashCode();
            }

            if (Name != null)
            {
                result ^= Name.GetHashCode();
            }

            result ^= Type.GetHashCode();

            return result;
        }

        public override string ToString()
        {
            // Example: an identifiable item gives "id: 7; name: Scan; type: PROGRAM; registered:
            // True"; any other item gives "name: Copy; registered: False".
            return IsIdentifiable() ?
                string.Format("id: {0}; name: {1}; type: {2}; registered: {3}", Id, Name, Type, Registered) :
                string.Format("name: {0}; registered: {1}", Name, Registered);
        }

        protected override void Init()
        {
            savePropertiesNames.Add("Id");
            savePropertiesNames.Add("Name");
            savePropertiesNames.Add("Registered");
            savePropertiesNames.Add("Type");
        }
    }
}
