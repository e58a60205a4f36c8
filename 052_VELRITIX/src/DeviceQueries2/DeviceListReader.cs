using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Communication.Helpers;
using Constraint = VELRITIX.Utility.DomainModel.DeviceList.Constraint;

namespace DeviceQueries2
{
    /// <summary>
    /// Reads device list data (devices, views, folders and nodes) from data readers
    /// </summary>
    internal class DeviceListReader
    {
        /// <summary>
        /// It gets a list of device ids
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>Returns a list of device ids</returns>
        internal static List<string> ReadDeviceIds(IDataReader reader)
        {
            var deviceIds = new List<string>();

            while (reader.Read())
            {
                var deviceIdOrdinal = reader.GetOrdinal("device_id");

                // GetString throws on a null device_id, so the column must not contain nulls.
                var deviceId = reader.GetString(deviceIdOrdinal);

                deviceIds.Add(deviceId);
            }

            return deviceIds;
        }

        /// <summary>
        /// It fills a list of ViewModel
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>Returns a list of ViewModel</returns>
        internal static IEnumerable<ViewModel> ReadViews(IDataReader reader)
        {
            var views = new List<ViewModel>();
            while (reader.Read())
            {
                var viewModel = ProcessReaderNavItem(reader);
                if (viewModel != null)
                {
                    views.Add(viewModel);
                }
            }
            return views;
        }

        /// <summary>
        /// get parent folder id model
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <returns>It returns ParentFolderId</returns>
        internal static int ReadParentFolderId(IDataReader reader)
        {
            // Only the first row is read, and the loop returns at once. A null parent, or no rows
            // at all, gives 0.
            while (reader.Read())
            {
                var parentFolderId = reader.GetIntNullable("parent_folder_id");

                return parentFolderId ?? 0;
            }
            return 0;
        }

        /// <summary>
        /// It gets a folder id model
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <returns>It returns FolderId</returns>
        internal static int ReadFolderId(IDataReader reader)
        {
            // Only the first row is read. A null folder_id, or no rows at all, gives 0.
            while (reader.Read())
            {
                var folderId = reader.GetIntNullable("folder_id");

                return folderId ?? 0;
            }
            return 0;
        }

        /// <summary>
        /// It gets a folder
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <returns>It returns FolderModel</returns>
        internal static IEnumerable<FolderModel> ReadFolderTree(IDataReader reader)
        {
            // Keys are the top-level folders. A child goes into its parent's Subfolders only if
            // that parent has already been read. A child whose parent is read later stays at the
            // top level, so row order shapes the tree.
            var folders = new Dictionary<int, FolderModel>();

            while (reader.Read())
            {
                var folderIdIndex = reader.GetOrdinal("folder_id");

                var folderId = reader.GetInt32(folderIdIndex);

                // A folder id that repeats in later rows is skipped, so its first row wins.
                if (!folders.ContainsKey(folderId))
                {
                    var folder = new FolderModel
                    {
                        Id = folderId,
                        Name = reader.GetString(reader.GetOrdinal("name")),
                        CustomView = reader.GetByte(reader.GetOrdinal("is_custom_folder")) == 1,
                        ParentFolder = reader.GetIntNullable("parent_folder_id"),
                        Position = reader.GetInt32(reader.GetOrdinal("position")),
                    };

                    if (folder.ParentFolder.HasValue)
                    {
                        // FindFolder searches the whole tree, so a parent nested at any depth is
                        // found.
                        var parentFolder = FindFolder(folder.ParentFolder, folders);
                        if (parentFolder != null)
                        {
                            if (!parentFolder.Subfolders.ContainsKey(folder.Id))
                            {
                                parentFolder.Subfolders.Add(folder.Id, folder);
                            }
                        }
                        else
                        {
                            folders.Add(folder.Id, folder);
                        }
                    }
                    else
                    {
                        folders.Add(folder.Id, folder);
                    }
                }
            }

            return folders.Values;
        }

        /// <summary>
        /// get all views from folder
        /// </summary>
        /// <param name="viewDataAccess">The data access</param>
        /// <param name="folder"></param>
        internal static void LoadFolderViews(IViewDataAccess viewDataAccess, FolderModel folder)
        {
            // A null folder or a null Folders list ends the recursion without loading any views.
            if (folder == null || folder.Folders == null)
            {
                return;
            }

            if (folder.Folders.Count > 0)
            {
                // Subfolders get their views before this folder does, so the tree is filled from
                // the bottom up.
                foreach (var deviceFolder in folder.Folders)
                {
                    LoadFolderViews(viewDataAccess, deviceFolder);
                }
            }

            folder.Views.AddRange(viewDataAccess.GetViews(folder.Id));
        }

        /// <summary>
        /// Finds folder
        /// </summary>
        /// <param name="parentFolder">The parent folder</param>
        /// <param name="deviceFolders">The folders to search in</param>
        /// <returns>It returns the matched folder</returns>
        private static FolderModel FindFolder(int? parentFolder, Dictionary<int, FolderModel> deviceFolders)
        {
            // This is a depth-first search. The first match in dictionary order is returned, and
            // the result is null when no folder has that id.
            foreach (var folder in deviceFolders)
            {
                if (folder.Key == parentFolder)
                {
                    return folder.Value;
                }

                if (folder.Value.Subfolders != null)
                {
                    var foundfolder = FindFolder(parentFolder, folder.Value.Subfolders);
                    if (foundfolder != null)
                    {
                        return foundfolder;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// It gets a list of folder nodes
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>It returns FolderNode collection</returns>
        internal static IEnumerable<FolderNode> ReadFolderNodes(IDataReader reader)
        {
            var folders = new List<FolderNode>();
            while (reader.Read())
            {
                folders.Add(new FolderNode
                {
                    Id = reader.GetInt32(reader.GetOrdinal("folder_id")),
                    Name = reader.GetString(reader.GetOrdinal("folder_name")),
                    ParentFolder = reader.GetIntNullable("parent_folder_id"),
                    Position = reader.GetInt32(reader.GetOrdinal("position"))
                });
            }
            return folders;
        }

        /// <summary>
        /// It gets a Boolean if the provided folder name already exist
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>It returns Boolean</returns>
        internal static bool ReadNameExists(IDataReader reader)
        {
            // This starts at 1, so an empty result counts as the name existing. Only a read value
            // of 0 means the name is free.
            var nameExist = 1;

            // When there are several rows, the last one decides.
            while (reader.Read())
            {
                nameExist = reader.GetInt32(reader.GetOrdinal("nameExist"));
            }

            return nameExist != 0;
        }

        /// <summary>
        /// It gets a list of folder nodes
        /// </summary>
        /// <param name="viewDataAccess"></param>
        /// <param name="folderNodesList"></param>      
        /// <param name="constrainViews">It contains the array of views which adhere to constraint if any</param>
        /// <returns>It returns Nodes</returns>
        internal static IEnumerable<Node> BuildNodeTree(IViewDataAccess viewDataAccess,
            IEnumerable<FolderNode> folderNodesList, IEnumerable<BasicListViewValue> constrainViews = null)
        {
            var nodesArray = new List<Node>();

            // Every folder in the list is handled, root or not. Child folders are attached by
            // reference, so views added to a child still show up under its parent.
            foreach (var folderNode in folderNodesList)
            {
                // When constrainViews is given, views come only from the constrained lookup; the
                // unfiltered GetViewNodes is not used.
                if (constrainViews != null)
                {
                    //added node views based on constrains
                    folderNode.Nodes.AddRange(viewDataAccess.GetViewsNode(folderNode.Id, constrainViews));
                }
                else
                {
                    folderNode.Nodes.AddRange(GetViewNodes(viewDataAccess, folderNode.Id));
                }

                // Only folders with no parent are returned directly. Nested folders appear only
                // through their parent's Nodes.
                if (folderNode.ParentFolder == null)
                {
                    folderNode.Nodes.Sort((m, n) => m.Position.CompareTo(n.Position));
                    nodesArray.Add(folderNode);
                }
                else
                {
                    // The whole list is scanned for the parent, so a child can come before or
                    // after its parent. The parent's nodes are sorted again after each child is
                    // added. A child whose parent is missing from the list is attached nowhere.
                    foreach (var item in folderNodesList)
                    {
                        if (item.Id == folderNode.ParentFolder)
                        {
                            item.Nodes.Add(folderNode);
                            item.Nodes.Sort((m, n) => m.Position.CompareTo(n.Position));
                        }
                    }
                }
            }

            // Views that sit outside any folder are added after all root folders.
            var rootViewNode = viewDataAccess.GetRootViews();
            nodesArray.AddRange(rootViewNode);
            
            return nodesArray;
        }

        /// <summary>
        /// It gets a list of folder nodes
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>It returns Nodes</returns>
        internal static IEnumerable<Node> ReadNodeTree(IDataReader reader)
        {
            var nodes = new List<Node>();

            while (reader.Read())
            {
                var folderId = reader.GetIntNullable("folder_id");

                // A row with a folder_id becomes a FolderNode; a row without one is read as a
                // view.
                if (folderId == null)
                {
                    nodes.Add(new ViewNode
                    {
                        Id = reader.GetInt32(reader.GetOrdinal("view_id")),
                        Name = reader.GetString(reader.GetOrdinal("name")),
                        Position = reader.GetInt32(reader.GetOrdinal("position")),
                        ParentFolder = reader.GetIntNullable("parent_folder_id"),
                        Type = reader.GetEnum<ViewType>("view_type")
                    });
                }
                else
                {
                    nodes.Add(new FolderNode()
                    {
                        Id = folderId.Value,
                        Name = reader.GetString(reader.GetOrdinal("name")),
                        Position = reader.GetInt32(reader.GetOrdinal("position")),
                        ParentFolder = reader.GetIntNullable("parent_folder_id")
                    });
                }
            }

            // Rows are grouped by their parent folder id, and the group whose parent is null
            // becomes the top level. Each folder's children are then pulled from the matching
            // group by recursion.
            return ArrangeNodes(nodes
                .GroupBy(node => node.ParentFolder)
                .Select(group => group.ToList())
                .ToList(), null).ToList();
        }

        /// <summary>
        /// Builds tree views 
        /// </summary>
        /// <param name="nodes">The devices nodes</param>
        /// <param name="folderId">The parent folder ID</param>
        /// <returns>It returns nodes</returns>
        private static IEnumerable<Node> ArrangeNodes(List<List<Node>> nodes, int? folderId)
        {
            // Only the first group whose first node has this parent is used. A folder with no
            // children finds no group and gets an empty list.
            var node = nodes.FirstOrDefault(x => (x.FirstOrDefault()?.ParentFolder == folderId));

            var sortedNodes = new List<Node>();

            if (node == null)
            {
                return sortedNodes;
            }

            foreach (var x in node)
            {
                if (x is FolderNode)
                {
                    var sourceNode = (FolderNode)x;

                    sourceNode.Nodes = ArrangeNodes(nodes, sourceNode.Id).ToList();

                    // The folder with id 1 always moves to the front of its level. Every other
                    // folder and view keeps its row order.
                    if (sourceNode.Id == 1)
                    {
                        sortedNodes.Insert(0, x);
                    }
                    else
                    {
                        sortedNodes.Add(x);
                    }
                }
                else
                {
                    sortedNodes.Add(x);
                }
            }

            return sortedNodes;
        }

        /// <summary>
        /// It gets a list of ViewNode
        /// </summary>
        /// <param name="viewDataAccess">The data access</param>
        /// <param name="folderId">The folder id</param>
        /// <returns>It returns ViewNode</returns>
        internal static IEnumerable<ViewNode> GetViewNodes(IViewDataAccess viewDataAccess, int folderId)
        {
            return viewDataAccess.GetViewsNode(folderId);
        }

        /// <summary>
        /// It gets a list of ViewNode
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>It returns ViewNode collections</returns>
        public static List<ViewNode> ReadViewNodes(IDataReader reader)
        {
            var views = new List<ViewNode>();

            while (reader.Read())
            {
                var nodeid = reader.GetOrdinal("view_id");
                var id = reader.GetInt32(nodeid);

                var position = reader.GetOrdinal("view_name");
                var name = reader.GetString(position);

                var parentFolderPosition = reader.GetIntNullable("parent_folder_id");
                var positionIndex = reader.GetOrdinal("position");
                var positionValue = reader.GetInt32(positionIndex);

                var node = new ViewNode()
                {
                    Id = id,
                    Name = name,
                    ParentFolder = parentFolderPosition ?? 0,
                    Position = positionValue
                };

                views.Add(node);
            }

            return views;
        }

        /// <summary>
        /// It checks if the reader returns any row
        /// </summary>
        public static bool HasAnyRow(IDataReader reader)
        {
            // This reads and uses up the first row. Callers should not expect that row to still be
            // there afterwards.
            while (reader.Read())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// It gets a VELRITIX.Utility.DomainModel.DeviceList.ViewModel
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>Returns a VELRITIX.Utility.DomainModel.DeviceList.ViewModel</returns>
        private static ViewModel ProcessReaderNavItem(IDataReader reader)
        {
            // A row with a null view_id, which can come from a folder row with no views, gives no
            // view.
            if (reader.IsDBNull(reader.GetOrdinal("view_id")))
            {
                return null;
            }

            ViewModel viewModel;
            // The view_type column is read as an int and cast. A value outside the listed cases
            // falls to default and the row is dropped.
            var viewType = (ViewType)reader.GetInt32(reader.GetOrdinal("view_type"));

            switch (viewType)
            {
                case ViewType.Default:
                    viewModel = new DefaultViewModel();
                    break;
                case ViewType.DeletedDevices:
                    viewModel = new DeletedDevicesViewModel();
                    break;
                case ViewType.Dynamic:
                    // A dynamic view whose JSON does not parse, or that has no Filters, is dropped
                    // rather than returned without a constraint.
                    var constraints_json = reader.GetString(reader.GetOrdinal("constraints_json"));
                    var constrain = JsonHelpers.CreateFromJsonString<Constraint>(constraints_json);
                    if (constrain == null || constrain.Filters == null)
                    {
                        return null;
                    }

                    viewModel = new DynamicViewModel()
                    {
                        Constraint = constrain
                    };
                    break;
                case ViewType.Static:
                    viewModel = new StaticViewModel();
                    break;
                default:
                    return null;
            }

            viewModel.Id = reader.GetInt32(reader.GetOrdinal("view_id"));
            viewModel.Name = reader.GetString(reader.GetOrdinal("view_name"));
            var parentFolderId = reader.GetIntNullable("parent_folder_id");
            viewModel.Position = reader.GetInt32(reader.GetOrdinal("position"));
            // A null parent folder maps to 0, so root views show folder 0 in FolderId.
            viewModel.FolderId = parentFolderId ?? 0;
            return viewModel;
        }

        /// <summary>
        /// It gets a list of column types
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>Returns a list of column types</returns>
        internal static List<ColumnsTypes> ReadColumnTypes(IDataReader reader)
        {
            var columnTypeId = new List<ColumnsTypes>();

            while (reader.Read())
            {
                var columnIdOrdinal = reader.GetOrdinal("column_id");

                var columnId = reader.GetInt32(columnIdOrdinal);

                // Column ids are cast directly to ColumnsTypes, with no check that the value is
                // defined.
                columnTypeId.Add((ColumnsTypes)columnId);
            }

            return columnTypeId;
        }

        /// <summary>
        /// It gets folder position and parent folder id
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>Returns folder position and parent folder id</returns>
        internal static Tuple<int, int?> ReadFolderPosition(IDataReader reader)
        {
            // With several rows, the last one's position and parent are kept.
            var folderPosition = 0;
            int? parentFolderId;
            parentFolderId = null;
            while (reader.Read())
            {
                folderPosition = reader.GetInt32(reader.GetOrdinal("position"));

                parentFolderId = reader.GetIntNullable("parent_folder_id");
            }

            // A position of 0, or no rows at all, gives the default value, a null tuple, so
            // callers must check for null before use.
            if (folderPosition > 0)
            {
                return Tuple.Create(folderPosition, parentFolderId);
            }
            return default;
        }

        /// <summary>
        /// It gets folder name
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <returns>The folder name</returns>
        internal static string ReadName(IDataReader reader)
        {
            // No rows gives null; with several rows, the last name wins.
            string folderNameValue = null;

            while (reader.Read())
            {
                folderNameValue = reader.GetString(reader.GetOrdinal("name"));
            }

            return folderNameValue;
        }

        /// <summary>
        /// It gets node id
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <returns>Returns the node id</returns>
        internal static int ReadNodeId(IDataReader reader)
        {
            // No rows gives 0; with several rows, the last nodeId wins.
            var nodeId = 0;

            while (reader.Read())
            {
                nodeId = reader.GetInt32(reader.GetOrdinal("nodeId"));
            }

            return nodeId;
        }

        /// <summary>
        /// It gets the count as a string
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>Returns the count, or null when it is zero</returns>
        internal static string ReadCountText(IDataReader reader)
        {
            // When no rows come back the result stays null, the same as a count of 0. For example,
            // 0 gives null and 5 gives "5".
            string alertCount = null;

            while (reader.Read())
            {
                alertCount = reader.GetInt32(reader.GetOrdinal("count")).ToString();
            }


            return alertCount == "0" ? null : alertCount;
        }

        /// <summary>
        /// It gets a list of view ids
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>Returns a list of view ids</returns>
        internal static List<int> ReadViewIds(IDataReader reader)
        {
            var viewIds = new List<int>();

            while (reader.Read())
            {
                viewIds.Add(reader.GetInt32(reader.GetOrdinal("view_id")));
            }

            return viewIds;
        }

        /// <summary>
        /// It gets a dictionary of device ids and serial numbers
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>It returns dictionary with device id and serial number</returns>
        internal static Dictionary<string, string> ReadSerialNumbers(IDataReader reader)
        {
            var deviceIdArray = new Dictionary<string, string>();
            while (reader.Read())
            {
                var deviceIdIndex = reader.GetOrdinal("device_id");

                var deviceId = reader.GetString(deviceIdIndex);

                var serialNumberIndex = reader.GetOrdinal("serial_number");

                var serialNumber = reader.GetString(serialNumberIndex);

                // Dictionary.Add throws on a repeated device_id, so the query must return each
                // device only once.
                deviceIdArray.Add(deviceId, serialNumber);

            }

            return deviceIdArray;
        }

        /// <summary>
        /// It gets a dictionary with device ids and the host names of the devices
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>It returns dictionary with device id and module host name for that device id</returns>
        internal static Dictionary<string, string> ReadHostNames(IDataReader reader)
        {
            var deviceIdModuleHostNameArray = new Dictionary<string, string>();
            while (reader.Read())
            {
                var deviceIdIndex = reader.GetOrdinal("device_id");

                var deviceId = reader.GetString(deviceIdIndex);

                var moduleHostNameIndex = reader.GetOrdinal("host_name");

                var moduleHostName = reader.GetString(moduleHostNameIndex);

                // A repeated device_id makes Dictionary.Add throw.
                deviceIdModuleHostNameArray.Add(deviceId, moduleHostName);

            }

            return deviceIdModuleHostNameArray;
        }

        /// <summary>
        /// It gets a dictionary of device ids and ip addresses
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>It returns dictionary with device id and ip address</returns>
        internal static Dictionary<string, string> ReadIpAddresses(IDataReader reader)
        {
            var deviceIdIpAddressArray = new Dictionary<string, string>();
            while (reader.Read())
            {
                var deviceIdIndex = reader.GetOrdinal("device_id");

                var deviceId = reader.GetString(deviceIdIndex);

                var ipAddressIndex = reader.GetOrdinal("ip_address");

                var ipAddressIndexValue = reader.GetString(ipAddressIndex);

                // A repeated device_id makes Dictionary.Add throw.
                deviceIdIpAddressArray.Add(deviceId, ipAddressIndexValue);

            }

            return deviceIdIpAddressArray;
        }
    }
}
