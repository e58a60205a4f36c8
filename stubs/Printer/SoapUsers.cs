// Stand-in printer: the device users on its SOAP side (the user list service, which 049's user controller reads and writes), kept in memory.
using System.Xml.Linq;

namespace Stubs.Printer
{
    /// <summary>
    /// The device's users, each a user_information entry under its id: at the start the
    /// administrator (user_type administrator, which the user list leaves out) and two users. A
    /// read is an enumeration (create_user_information_enumeration takes a snapshot and the page
    /// size, get_user_information_list answers the next page with OK and the last one with END,
    /// destroy_user_information_enumeration forgets it). Each entry is answered as it is kept, its
    /// login password with it (as 049's reader and 094's export take it).
    /// get_user_information_count counts the entries, search_user_information_by_login_user_name
    /// answers the entry of a login (else INFORMATION_NOT_FOUND_ERROR), add_user_information keeps
    /// the entries it is sent under new ids, update_user_information replaces the entries of the ids
    /// it is sent, delete_user_information removes the ids. No session is needed (the device asks
    /// for no authentication).
    /// </summary>
    internal sealed partial class SoapServer
    {
        private readonly List<XElement> _users = new List<XElement>
        {
            User(1, "Admin", "Administrator", "Admin", "administrator", new XElement("user_type", "administrator")),
            User(2, "jsmith", "John Smith", "js-pass-1", "general", new XElement("email_address", "jsmith@printer.test")),
            User(3, "mbrown", "Mary Brown", "mb-pass-2", "general", new XElement("email_address", "mbrown@printer.test")),
        };

        private static XElement User(int id, string login, string name, string password, string accessLevel, XElement more)
        {
            return new XElement("user_information", new XElement("id", id), new XElement("login_user_name", login), new XElement("user_name", name),
                new XElement("login_user_password", password), new XElement("access_level", accessLevel), new XElement("authentication_information", "device"), more);
        }

        private void AddUserOperations()
        {
            const string service = "setting/user_list/";
            Operations[service + "create_user_information_enumeration"] = (request, token) => UserEnumeration(request);
            Operations[service + "get_user_information_list"] = (request, token) => NextPage(request, "OK", "END");
            Operations[service + "destroy_user_information_enumeration"] = (request, token) => CloseEnumeration(request, "OK", "INVALID_VALUE_ERROR");
            Operations[service + "get_user_information_count"] = (request, token) => Answer(request, ("result", "OK"), ("count", UserCount()));
            Operations[service + "search_user_information_by_login_user_name"] = (request, token) => SearchUser(request);
            Operations[service + "add_user_information"] = (request, token) => AddUsers(request);
            Operations[service + "update_user_information"] = (request, token) => UpdateUsers(request);
            Operations[service + "delete_user_information"] = (request, token) => DeleteUsers(request);
        }

        private string UserCount()
        {
            lock (_users)
            {
                return _users.Count.ToString();
            }
        }

        private IEnumerable<XElement> UserEnumeration(XElement request)
        {
            int.TryParse(Child(request, "number"), out var page);
            List<XElement> users;
            lock (_users)
            {
                users = _users.Select(user => Qualify(user, request.Name.Namespace)).ToList();
            }

            return Answer(request, ("result", "OK"), ("enumeration", OpenEnumeration(users, page)));
        }

        private IEnumerable<XElement> SearchUser(XElement request)
        {
            var login = Child(request, "login_user_name");
            lock (_users)
            {
                var user = _users.FirstOrDefault(u => Child(u, "login_user_name") == login);
                return user == null
                    ? Answer(request, ("result", "INFORMATION_NOT_FOUND_ERROR"))
                    : Answer(request, ("result", "OK")).Append(Qualify(user, request.Name.Namespace)).ToList();
            }
        }

        private IEnumerable<XElement> AddUsers(XElement request)
        {
            var entries = request.Elements().Where(e => e.Name.LocalName == "user_information").ToList();
            lock (_users)
            {
                foreach (var entry in entries)
                {
                    var user = new XElement(entry);
                    user.Elements().Where(e => e.Name.LocalName == "id").Remove();
                    user.AddFirst(new XElement(user.Name.Namespace + "id", _users.Max(u => int.Parse(Child(u, "id"))) + 1));
                    _users.Add(user);
                }
            }

            Console.WriteLine($"add users {string.Join(", ", entries.Select(e => Child(e, "login_user_name")))}");
            return Answer(request, ("result", entries.Count > 0 ? "OK" : "INVALID_VALUE_ERROR"));
        }

        private IEnumerable<XElement> UpdateUsers(XElement request)
        {
            var entries = request.Elements().Where(e => e.Name.LocalName == "user_information").ToList();
            var updated = 0;
            lock (_users)
            {
                foreach (var entry in entries)
                {
                    var index = _users.FindIndex(u => Child(u, "id") == Child(entry, "id"));
                    if (index >= 0)
                    {
                        _users[index] = new XElement(entry);
                        updated++;
                    }
                }
            }

            Console.WriteLine($"update users {string.Join(", ", entries.Select(e => Child(e, "login_user_name")))}");
            return Answer(request, ("result", entries.Count > 0 && updated == entries.Count ? "OK" : "INFORMATION_NOT_FOUND_ERROR"));
        }

        private IEnumerable<XElement> DeleteUsers(XElement request)
        {
            var ids = request.Elements().Where(e => e.Name.LocalName == "id").Select(e => e.Value).ToList();
            int removed;
            lock (_users)
            {
                removed = _users.RemoveAll(u => ids.Contains(Child(u, "id")));
            }

            Console.WriteLine($"delete users {string.Join(", ", ids)}");
            return Answer(request, ("result", ids.Count > 0 && removed == ids.Count ? "OK" : "INFORMATION_NOT_FOUND_ERROR"));
        }
    }
}
