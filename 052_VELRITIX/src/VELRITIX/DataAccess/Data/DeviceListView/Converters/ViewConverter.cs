/*
 * Turns data reader rows into device-list view data: flat id lists, dictionaries keyed by device
 * id, single scalar answers, typed view models and folder trees. Trees are built in three ways.
 * GetViewTree nests FolderModel rows under parents as they arrive. The FolderNode overload of
 * GetViewTreeWithNodes attaches each folder to its parent and loads its views through
 * IViewDataAccess. The reader overload groups folders and views by parent id and recurses from the
 * root level. Most single-value readers keep the last row, but GetFolderId, GetId and NameExist
 * stop at the first.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Communication.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Constraint = VELRITIX.Utility.DomainModel.DeviceList.Constraint;

namespace VELRITIX.DataAccess.Data.DeviceListView.Converters
{
    internal class ViewConverter
    {
        internal static List<string> GetDevices(IDataReader dataReader)
        {
            List<string> devicesList = new List<string>();
            while (dataReader.Read())
            {
                string deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                devicesList.Add(deviceId);
            }

            return devicesList;
        }

        internal static IEnumerable<ViewModel> GetViewParameters(IDataReader dataReader)
        {
            List<ViewModel> views = new List<ViewModel>();
            while (dataReader.Read())
            {
                ViewModel view = GetView(dataReader);
                // Rows that GetView rejects are skipped rather than failing the whole read: a NULL
                // view_id, an unhandled view type, or a dynamic view without filters.
                if (view != null)
                {
                    views.Add(view);
                }
            }

            return views;
        }

        internal static int GetFolderId(IDataReader dataReader)
        {
            // The loop returns on its first pass, so only the first row counts. No row and a NULL
            // parent_folder_id both give 0.
            while (dataReader.Read())
            {
                return dataReader.GetIntNullable("parent_folder_id").GetValueOrDefault();
            }

            return 0;
        }

        internal static int GetId(IDataReader dataReader)
        {
            // Same first-row rule as GetFolderId: no row or a NULL folder_id gives 0.
            while (dataReader.Read())
            {
                return dataReader.GetIntNullable("folder_id").GetValueOrDefault();
            }

            return 0;
        }

        internal static IEnumerable<FolderModel> GetViewTree(IDataReader dataReader)
        {
            // Keyed by folder id. It holds root folders, plus any folder whose parent had not been
            // seen yet when its row was read.
            var folders = new Dictionary<int, FolderModel>();
            while (dataReader.Read())
            {
                int folderId = dataReader.GetInt32(dataReader.GetOrdinal("folder_id"));

                // Only top-level keys are checked here. A repeated row for a nested folder is
                // instead stopped by the Subfolders check below.
                if (!folders.ContainsKey(folderId))
                {
                    FolderModel folder = new FolderModel
                    {
                        Id = folderId,
                        Name = dataReader.GetString(dataReader.GetOrdinal("name")),
                        CustomView = dataReader.GetByte(dataReader.GetOrdinal("is_custom_folder")) == 1,
                        ParentFolder = dataReader.GetIntNullable("parent_folder_id"),
                        Position = dataReader.GetInt32(dataReader.GetOrdinal("position")),
                    };

                    if (folder.ParentFolder != null)
                    {
                        // The parent is searched across the whole tree built so far, so nesting
                        // depends on row order. Rows (1, no parent), (2, parent 1), (3, parent 2)
                        // give one root, 1 → 2 → 3. Rows (2, parent 1) then (1, no parent) leave
                        // both at the top level, and 2 is never moved under 1.
                        FolderModel parentFolder = GetParentFolder(folder.ParentFolder, folders);
                        if (parentFolder != null)
                        {
                            if (!parentFolder.Subfolders.ContainsKey(folder.Id))
                            {
                                parentFolder.Subfolders.Add(folder.Id, folder);
                            }

                            // The parent came from the dictionary or one of its subfolders; a
                            // nested parent, which has its own parent id, is never added here as
                            // a root.
                            if (parentFolder.ParentFolder == null && !folders.ContainsKey(parentFolder.Id))
                            {
                                folders.Add(parentFolder.Id, parentFolder);
                            }

                            // Skipping the top-level add means a nested folder lives only inside
                            // its parent's Subfolders.
                            continue;
                        }
                        folders.Add(folder.Id, folder);
                    }
                    else
                    {
                        folders.Add(folder.Id, folder);
                    }
                }
            }

            // The result holds roots and any child stored before its parent. No sort by position
            // is applied.
            return folders.Values;
        }

        internal static void SetView(IViewDataAccess viewDataAccess, FolderModel folder)
        {
            // A null folder or a null Folders list ends the walk at that node without loading its
            // views.
            if (folder is null || folder.Folders is null)
            {
                return;
            }

            if (folder.Folders.Count > 0)
            {
                // Children are filled before the folder itself, a post-order walk that makes one
                // GetViews call per visited folder.
                foreach (var subfolder in folder.Folders)
                {
                    SetView(viewDataAccess, subfolder);
                }
            }

            folder.Views.AddRange(viewDataAccess.GetViews(folder.Id));
        }

        private static FolderModel? GetParentFolder(int? parentFolderId, Dictionary<int, FolderModel> folders)
        {
            // Depth-first search: it checks each key at this level, then descends into that
            // entry's Subfolders before trying the next sibling. It returns the first match, or
            // null. GetViewTree runs it once per new folder row, so cost grows with the tree.
            foreach (var folder in folders)
            {
                if (folder.Key == parentFolderId)
                {
                    return folder.Value;
                }

                if (folder.Value.Subfolders != null)
                {
                    FolderModel? findFolder = GetParentFolder(parentFolderId, folder.Value.Subfolders);
                    if (findFolder != null)
                    {
                        return findFolder;
                    }
                }
            }

            return null;
        }

        internal static IEnumerable<FolderNode> GetFolders(IDataReader dataReader)
        {
            List<FolderNode> nodes = new List<FolderNode>();
            while (dataReader.Read())
            {
                // Nodes is not filled here; the FolderNode overload of GetViewTreeWithNodes adds
                // views and child folders to it.
                nodes.Add(new FolderNode
                {
                    Id = dataReader.GetInt32(dataReader.GetOrdinal("folder_id")),
                    Name = dataReader.GetString(dataReader.GetOrdinal("folder_name")),
                    ParentFolder = dataReader.GetIntNullable("parent_folder_id"),
                    Position = dataReader.GetInt32(dataReader.GetOrdinal("position")),
                });
            }

            return nodes;
        }

        internal static bool ChekName(IDataReader dataReader)
        {
            // Starting at 1 means a result with no rows reports the name as existing. Otherwise
            // the last row's nameExist decides, and any nonzero value gives true.
            int query = 1;
            while (dataReader.Read())
            {
                query = dataReader.GetInt32(dataReader.GetOrdinal("nameExist"));
            }

            return query != 0;
        }

        internal static IEnumerable<Node> GetViewTreeWithNodes(
            IViewDataAccess viewDataAccess, IEnumerable<FolderNode> folderNodes, IEnumerable<BasicListViewValue> views = null)
        {
            List<Node> nodes = new List<Node>();

            foreach (FolderNode folder in folderNodes)
            {
                // When a views list is passed, the folder's nodes come from the GetViewsNode
                // overload that takes it. Otherwise all of the folder's views come through
                // GetView.
                if (views != null)
                {
                    folder.Nodes.AddRange(viewDataAccess.GetViewsNode(folder.Id, views));
                }
                else
                {
                    folder.Nodes.AddRange(GetView(viewDataAccess, folder.Id));
                }

                // A root folder's nodes are sorted by position when it is visited. A child folder
                // is attached to its parent, which is re-sorted on every attach, so a non-root
                // folder is sorted only when a child is attached to it.
                if (folder.ParentFolder is null)
                {
                    folder.Nodes.Sort((x, y) => { return x.Position.CompareTo(y.Position); });
                    nodes.Add(folder);
                }
                else
                {
                    // The parent scan covers every folder, so parents may come before or after
                    // their children in folderNodes. A folder whose parent id is absent ends up in
                    // no tree.
                    foreach (FolderNode parentfolder in folderNodes)
                    {
                        if (parentfolder.Id == folder.ParentFolder)
                        {
                            parentfolder.Nodes.Add(folder);
                            parentfolder.Nodes.Sort((x, y) =>
                            {
                                return x.Position.CompareTo(y.Position);
                            });
                        }
                    }
                }
            }

            // Views with no folder come from GetRootViews and are appended after all root folders,
            // without sorting.
            IEnumerable<ViewNode> rootViews = viewDataAccess.GetRootViews();
            nodes.AddRange(rootViews);

            return nodes;
        }

        internal static IEnumerable<Node> GetViewTreeWithNodes(IDataReader dataReader)
        {
            List<Node> nodes = new List<Node>();

            while (dataReader.Read())
            {
                // A non-null folder_id marks a folder row keyed by that id. A view row is keyed by
                // view_id instead and also carries its view_type.
                int? fullerId = dataReader.GetIntNullable("folder_id");
                if (fullerId == null) //Is view
                {
                    nodes.Add(new ViewNode
                    {
                        Id = dataReader.GetInt32(dataReader.GetOrdinal("view_id")),
                        Name = dataReader.GetString(dataReader.GetOrdinal("name")),
                        Position = dataReader.GetInt32(dataReader.GetOrdinal("position")),
                        ParentFolder = dataReader.GetIntNullable("parent_folder_id"),
                        Type = dataReader.GetEnum<ViewType>("view_type"),
                    });
                }
                else
                {
                    nodes.Add(
                        new FolderNode
                        {
                            Id = (int)fullerId,
                            Name = dataReader.GetString(dataReader.GetOrdinal("name")),
                            Position = dataReader.GetInt32(dataReader.GetOrdinal("position")),
                            ParentFolder = dataReader.GetIntNullable("parent_folder_id"),
                        });
                }
            }

            // Nodes are grouped by parent id, then the tree is built from the group whose parent
            // is null. Example: folder 1 (no parent), folder 5 (parent 1) and view 9 (parent 5)
            // form groups null:[1], 1:[5] and 5:[9], giving 1 → 5 → 9.
            return GetNodesTree(
                    nodes.GroupBy(n => n.ParentFolder).Select(g => g.ToList()).ToList(),
                    null).ToList();
        }

        private static IEnumerable<Node> GetNodesTree(List<List<Node?>> groups, int? folderId)
        {
            // A group is matched through its first member, since all members share the parent id.
            // No matching group means no children and an empty list. Each call rescans every
            // group.
            List<Node> level = groups.FirstOrDefault(g => g.FirstOrDefault()?.ParentFolder == folderId);
            List<Node> result = new List<Node>();
            if (level == null)
            {
                return result;
            }

            foreach (Node node in level)
            {
                if (node is FolderNode)
                {
                    FolderNode folder = (FolderNode)node;
                    // The folder's Nodes is replaced by its children, built recursively before the
                    // folder is placed in this level.
                    folder.Nodes = GetNodesTree(groups, folder.Id).ToList();

                    // Folder id 1 is moved to the front of its level. All other nodes keep reader
                    // order, because GroupBy keeps element order within each group.
                    if (folder.Id == 1)
                    {
                        result.Insert(0, node);
                    }
                    else
                    {
                        result.Add(node);
                    }
                }
                else
                {
                    result.Add(node);
                }
            }

            return result;
        }

        internal static IEnumerable<ViewNode> GetView(IViewDataAccess viewDataAccess, int folderId)
        {
            return viewDataAccess.GetViewsNode(folderId);
        }

        public static List<ViewNode> GetViewNode(IDataReader dataReader)
        {
            List<ViewNode> views = new List<ViewNode>();
            while (dataReader.Read())
            {
                ViewNode view = new ViewNode();
                view.Id = dataReader.GetInt32(dataReader.GetOrdinal("view_id"));
                view.Name = dataReader.GetString(dataReader.GetOrdinal("view_name"));
                int? parentFolderId = dataReader.GetIntNullable("parent_folder_id");
                view.Position = dataReader.GetInt32(dataReader.GetOrdinal("position"));

                // A NULL parent becomes 0 here, while the reader overload of GetViewTreeWithNodes
                // keeps null for root views.
                view.ParentFolder = parentFolderId.GetValueOrDefault();
                views.Add(view);
            }

            return views;
        }

        public static bool NameExist(IDataReader dataReader)
        {
            // Any row at all gives true; no column is read.
            while (dataReader.Read())
            {
                return true;
            }

            return false;
        }

        private static ViewModel? GetView(IDataReader dataReader)
        {
            // A NULL view_id gives null, which GetViewParameters drops.
            if (dataReader.IsDBNull(dataReader.GetOrdinal("view_id")))
            {
                return null;
            }

            ViewModel view;

            // view_type is read as an integer and cast. A value outside the four handled cases
            // gives null instead of an error.
            ViewType viewType = (ViewType)dataReader.GetInt32(dataReader.GetOrdinal("view_type"));
            switch (viewType)
            {
                case ViewType.DefaultResources:
                    {
                        view = new DefaultViewModel();
                        break;
                    }

                case ViewType.DeletedDevices:
                    {
                        view = new DeletedDevicesViewModel();
                        break;
                    }

                case ViewType.DynamicView:
                    {
                        // If the parsed constraints_json result or its Filters is null, the view
                        // is dropped and no model is returned.
                        Constraint? constraint = JsonHelpers.CreateFromJsonString<Constraint>(dataReader.GetString(dataReader.GetOrdinal("constraints_json")));
                        if (constraint?.Filters == null)
                        {
                            return null;
                        }

                        view = new DynamicViewModel()
                        {
                            Constraint = constraint,
                        };
                        break;
                    }
                case ViewType.StaticView:
                    {
                        view = new StaticViewModel();
                        break;
                    }

                default:
                    return null;
            }

            // The shared fields are set once, after the switch, for every accepted view type.
            view.Id = dataReader.GetInt32(dataReader.GetOrdinal("view_id"));
            view.Name = dataReader.GetString(dataReader.GetOrdinal("view_name"));
            int? parentFolderId = dataReader.GetIntNullable("parent_folder_id");
            view.Position = dataReader.GetInt32(dataReader.GetOrdinal("position"));

            // A NULL parent folder is stored as folder id 0.
            view.FolderId = parentFolderId.GetValueOrDefault();

            return view;
        }

        internal static List<ColumnsTypes> GetColumns(IDataReader dataReader)
        {
            List<ColumnsTypes> columnList = new List<ColumnsTypes>();

            while (dataReader.Read())
            {
                int columnId = dataReader.GetInt32(dataReader.GetOrdinal("column_id"));
                // The cast has no range check, so an unknown column_id becomes a ColumnsTypes
                // value with no named member.
                columnList.Add((ColumnsTypes)columnId);
            }

            return columnList;
        }

        /// <summary>
        /// Only the last row counts. A position of 0 or less, or no rows, gives null.
        /// A null parent_folder_id gives a null parent id.
        /// </summary>
        internal static Tuple<int, int?> GetCurrentPosFolder(IDataReader dataReader)
        {
            int position = 0;
            int? parentFolderId = null;
            while (dataReader.Read())
            {
                position = dataReader.GetInt32(dataReader.GetOrdinal("position"));
                parentFolderId = dataReader.GetIntNullable("parent_folder_id");
            }

            // Example: a last row with position 3 and parent 7 gives (3, 7); a last row with
            // position 0 gives null even though a row was read.
            if (position > 0)
            {
                return Tuple.Create(position, parentFolderId);
            }

            return null;
        }

        internal static string GetViewName(IDataReader dataReader)
        {
            // Null when there are no rows; with several rows, the last name wins.
            string viewName = null;
            while (dataReader.Read())
            {
                viewName = dataReader.GetString(dataReader.GetOrdinal("name"));
            }

            return viewName;
        }

        internal static int GetNodeId(IDataReader dataReader)
        {
            // 0 when there are no rows; otherwise the last row's nodeId.
            int id = 0;
            while (dataReader.Read())
            {
                id = dataReader.GetInt32(dataReader.GetOrdinal("nodeId"));
            }

            return id;
        }

        internal static string GetCountViews(IDataReader dataReader)
        {
            string textFormat = null;
            while (dataReader.Read())
            {
                textFormat = dataReader.GetInt32(dataReader.GetOrdinal("count")).ToString();
            }

            // A count of 0 and a result with no rows both give null. Otherwise the last count is
            // returned as text, so 12 gives "12".
            return textFormat == "0" ? null : textFormat;
        }

        internal static List<int> GetViewsIds(IDataReader reader)
        {
            List<int> nodes = new List<int>();
            while (reader.Read())
            {
                nodes.Add(reader.GetInt32(
                    reader.GetOrdinal("view_id")));
            }

            return nodes;
        }

        internal static Dictionary<string, string> GetDeviceIdForSerialNumber(IDataReader dataReader)
        {
            var dictionary = new Dictionary<string, string>();
            while (dataReader.Read())
            {
                string deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                string serialNumber = dataReader.GetString(dataReader.GetOrdinal("serial_number"));
                // Dictionary.Add throws ArgumentException on a repeated key, so each device_id
                // must appear only once in the result set.
                dictionary.Add(deviceId, serialNumber);
            }

            return dictionary;
        }

        internal static Dictionary<string, string> GetDeviceIdsForHostNames(IDataReader dataReader)
        {
            var dictionary = new Dictionary<string, string>();
            while (dataReader.Read())
            {
                string deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                string hostName = dataReader.GetString(dataReader.GetOrdinal("host_name"));
                // Same rule as the serial number map: a repeated device_id throws.
                dictionary.Add(deviceId, hostName);
            }

            return dictionary;
        }

        internal static Dictionary<string, string> GetDeviceIdsForIpAddresses(IDataReader dataReader)
        {
            var dictionary = new Dictionary<string, string>();
            while (dataReader.Read())
            {
                string deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                string ipAddress = dataReader.GetString(dataReader.GetOrdinal("ip_address"));
                // Same rule again: a repeated device_id throws, and the last-inserted address
                // never overwrites an earlier one.
                dictionary.Add(deviceId, ipAddress);
            }

            return dictionary;
        }
    }
}
