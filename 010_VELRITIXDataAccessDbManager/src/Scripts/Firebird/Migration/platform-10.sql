-- The default account folder and in it the default account view (the first folder and view, id 1 on
-- a new database), which the account view list keeps apart (056's GetViewListHelper: folder 1, view 1)
-- and 052's converter reads as DefaultView (4); its column: the account id.
INSERT INTO "AccountListFolder" ("is_custom_folder") VALUES (0);
INSERT INTO "AccountViewTree" ("folder_id", "name", "position") SELECT MAX("folder_id"), 'All accounts', 1 FROM "AccountListFolder";
INSERT INTO "AccountListView" ("view_id", "view_type") VALUES (NEXT VALUE FOR "GEN_AccountListView_ID", 4);
INSERT INTO "AccountViewTree" ("view_id", "parent_folder_id", "name", "position")
    SELECT MAX("view_id"), (SELECT MAX("folder_id") FROM "AccountListFolder"), 'All accounts', 1 FROM "AccountListView";
INSERT INTO "AccountViewColumns" ("view_id", "column_id", "column_order") SELECT MAX("view_id"), 2, 1 FROM "AccountListView";
