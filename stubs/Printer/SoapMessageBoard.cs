// Stand-in printer: the message board on its SOAP side (the panel setting service's digital notes, which 017's message board adapter reads and sets), kept in memory.
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// The digital notes (message board messages) the device holds, in priority order: none at
    /// its start. Each note is kept as it was added or last updated (its information entry as the
    /// program sent it); the device gives it an id and answers its place as its priority. A read is
    /// an enumeration (create, get until ALL_GET_COMPLETE, destroy); add, update and delete take
    /// several notes, change_priority_digital_note moves one note up (TOP) or down (NEXT) by one.
    /// </summary>
    internal sealed partial class SoapServer
    {
        private readonly List<XElement> _notes = new List<XElement>();
        private int _lastNoteId;

        private void AddMessageBoardOperations()
        {
            Operations["setting/panel_setting/create_digital_note_enumeration"] = (request, token) => CreateNoteEnumeration(request);
            Operations["setting/panel_setting/get_digital_note_list"] = (request, token) => NextPage(request, "SUCCESS", "ALL_GET_COMPLETE");
            Operations["setting/panel_setting/destroy_digital_note_enumeration"] = (request, token) => CloseEnumeration(request, "SUCCESS", "INTERNAL_ERROR");
            Operations["setting/panel_setting/add_digital_note"] = (request, token) => ChangeNotes(request, "information", (notes, note) =>
            {
                note.Elements().Where(e => e.Name.LocalName == "id").Remove();
                note.AddFirst(new XElement(request.Name.Namespace + "id", ++_lastNoteId));
                notes.Add(note);
                return true;
            });
            Operations["setting/panel_setting/update_digital_note"] = (request, token) => ChangeNotes(request, "information", (notes, note) =>
            {
                var index = notes.FindIndex(n => Child(n, "id") == Child(note, "id"));
                if (index >= 0)
                {
                    notes[index] = note;
                }

                return index >= 0;
            });
            Operations["setting/panel_setting/delete_digital_note"] = (request, token) => ChangeNotes(request, "id", (notes, id) => notes.RemoveAll(n => Child(n, "id") == id.Value) > 0);
            Operations["setting/panel_setting/change_priority_digital_note"] = (request, token) => ChangeNotes(request, "id", (notes, id) =>
            {
                var index = notes.FindIndex(n => Child(n, "id") == id.Value);
                var other = Child(request, "mode") == "TOP" ? index - 1 : index + 1;
                if (index < 0 || other < 0 || other >= notes.Count)
                {
                    return false;
                }

                (notes[index], notes[other]) = (notes[other], notes[index]);
                return true;
            });
        }

        private IEnumerable<XElement> CreateNoteEnumeration(XElement request)
        {
            var ns = request.Name.Namespace;
            int.TryParse(Child(request, "number"), out var page);
            List<XElement> notes;
            lock (_notes)
            {
                notes = _notes.Select((note, index) => new XElement(ns + "information",
                    note.Elements().Where(e => e.Name.LocalName != "priority"), new XElement(ns + "priority", index + 1))).ToList();
            }

            return Answer(request, ("result", "SUCCESS"), ("enumeration", OpenEnumeration(notes, page)));
        }

        /// <summary>
        /// Applies the change to each of the request's elements of the name (a note, in the
        /// service's namespace, or an id); SUCCESS when every one was applied.
        /// </summary>
        private IEnumerable<XElement> ChangeNotes(XElement request, string name, Func<List<XElement>, XElement, bool> change)
        {
            var items = request.Elements().Where(e => e.Name.LocalName == name).Select(e => Qualify(e, request.Name.Namespace)).ToList();
            bool done;
            lock (_notes)
            {
                done = items.Count > 0 && items.All(item => change(_notes, item));
            }

            Console.WriteLine($"{request.Name.LocalName} {string.Join(", ", items.Select(e => e.ToString(SaveOptions.DisableFormatting)))}");
            return Answer(request, ("result", done ? "SUCCESS" : "INTERNAL_ERROR"));
        }
    }
}
