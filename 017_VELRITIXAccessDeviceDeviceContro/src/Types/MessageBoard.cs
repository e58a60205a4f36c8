/*
 * Models a message shown on a device panel, with a title, a priority, a target device and place, a
 * type, a body and a LastUpdate timestamp. Equality, hashing and text output work over these same
 * fields. The constructors fill defaults and always reset Id to DefaultId. Init registers every
 * property except Id and NewPosition, and MessageBoardComparison compares two lists of messages in
 * order.
 */
using System;
using System.Text;
using VELRITIX.Utility.DomainModel.Types;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public sealed class MessageBoard : BaseDeviceControllerType
    {
        #region Const, static values

        /// <summary>
        /// Serves both as the Id that every constructor assigns and as the priority that the
        /// parameterless constructor passes.
        /// </summary>
        public const int DefaultId = 0;

        #endregion

        #region Fields

        private int id;
        private string title;
        private int priority;
        private string deviceToShow;
        private string placeToShow;
        private string type;
        private bool priorityShow;
        private int newPosition;
        private string body;
        /// <summary>
        /// Initialised to a DateTimeEntry taken from the local clock when the MessageBoard is
        /// created; neither constructor changes it.
        /// </summary>
        private DateTimeEntry lastUpdate = new DateTimeEntry();

        #endregion

        #region Properties
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public string DeviceToShow
        {
            get { return deviceToShow; }
            set { deviceToShow = value; }
        }

        public string PlaceToShow
        {
            get { return placeToShow; }
            set { placeToShow = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool PriorityShow
        {
            get { return priorityShow; }
            set { priorityShow = value; }
        }

        public int NewPosition
        {
            get { return newPosition; }
            set { newPosition = value; }
        }

        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        public DateTimeEntry LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }

        #endregion

        #region Construct, clone

        /// <summary>
        /// The defaults are an empty title and body, priority 0, "Operation panel", "Home screen",
        /// "Normal" and PriorityShow false.
        /// </summary>
        public MessageBoard()
            : this(string.Empty, DefaultId, "Operation panel", "Home screen", "Normal", false, string.Empty)
        { }

        public MessageBoard(string title, int priority, string deviceToShow, string placeToShow, string type,
            bool priorityShow, string body)
        {
            // Id is not a constructor parameter, so every message built here starts at 0 and keeps
            // that value until Id is set.
            Id = DefaultId;
            Title = title;
            Priority = priority;
            DeviceToShow = deviceToShow;
            PlaceToShow = placeToShow;
            Type = type;
            PriorityShow = priorityShow;
            Body = body;            
        }

        protected override void Init()
        {
            savePropertiesNames.AddRange(new string[] { "Title", "Priority", "DeviceToShow", "PlaceToShow", "Type", "PriorityShow", "Body", "LastUpdate" });
        }

        /// <summary>
        /// MemberwiseClone copies fields shallowly, so the clone shares the same LastUpdate
        /// instance. Changing LastUpdate.Second on the clone also changes it on the original, while
        /// assigning a new LastUpdate to the clone does not.
        /// </summary>
        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region utilities memebers

        public override bool Equals(object obj)
        {
            MessageBoard cmp = obj as MessageBoard;
            // All seven compared values must match; Id, NewPosition and LastUpdate are ignored.
            // Here string.Compare is culture-sensitive and case-sensitive, treats two nulls as
            // equal, and ranks null below an empty string, so null and "" do not match.
            return cmp != null &&
                (
                string.Compare(Title, cmp.Title) == 0
                && Priority.Equals(cmp.Priority)
                && string.Compare(DeviceToShow, cmp.DeviceToShow) == 0
                && string.Compare(PlaceToShow, cmp.PlaceToShow) == 0
                && string.Compare(Type, cmp.Type) == 0
                && PriorityShow.Equals(cmp.PriorityShow)
                && string.Compare(Body, cmp.Body) == 0 
                );
        }

        public override int GetHashCode()
        {
            // Combines with XOR the same seven values that Equals compares, skipping null strings.
            // PriorityShow adds 1 for true and 0 for false, and Priority adds its own value.
            int result = 0;

            if (Title != null)
            {
                result ^= Title.GetHashCode();
            }

            result ^= Priority.GetHashCode();

            if (DeviceToShow != null)
            {
                result ^= DeviceToShow.GetHashCode();
            }

            if (PlaceToShow != null)
            {
                result ^= PlaceToShow.GetHashCode();
            }

            if (Type != null)
            {
                result ^= Type.GetHashCode();
            }

            result ^= PriorityShow.GetHashCode();

            if (Body != null)
            {
                result ^= Body.GetHashCode();
            }

            return result;
        }

        #region ToString members

        public override string ToString()
        {
            // Includes Id but not NewPosition or LastUpdate; each entry has the form " Name:
            // value;".
            StringBuilder result = new StringBuilder();
            result.AppendFormat(@" Id: {0};", Id);
            result.AppendFormat(@" Title: {0};", Title);
            result.AppendFormat(@" Priority: {0};", Priority);
            result.AppendFormat(@" DeviceToShow: {0};", DeviceToShow);
            result.AppendFormat(@" PlaceToShow: {0};", PlaceToShow);
            result.AppendFormat(@" Type: {0};", Type);
            result.AppendFormat(@" PriorityShow: {0};", PriorityShow);
            result.AppendFormat(@" Body: {0};", Body);

            return result.ToString();
        }

        #endregion

        #endregion
    }

    public sealed class MessageBoardComparison : System.Collections.Generic.List<MessageBoard>
    {
        /// <summary>
        /// Checks position by position, so order matters. Two null lists are equal, while a lone
        /// null list or differing counts are not. Each pair is tested with Equals on the first
        /// list's element, and a null element there throws NullReferenceException.
        /// </summary>
        public static bool Compare(System.Collections.IList firstCollection, System.Collections.IList secondCollection)
        {
            if (firstCollection == null && secondCollection == null)
            {
                return true;
            }

            if (firstCollection == null || secondCollection == null)
            {
                return false;
            }

            bool result = true;
            if (firstCollection.Count != secondCollection.Count)
            {
                return false;
            }

            for (int i = 0; i < firstCollection.Count; i++)
            {
                if (!firstCollection[i].Equals(secondCollection[i]))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }
    }
}
