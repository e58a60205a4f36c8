-- A device's media group is stored with its paper type, tab collation order and US basic size as
-- the names of the device's values (104's MediaGroupUpdater writes them as text) and its opacity
-- level as a decimal text; 052's MediaCatalogConverter reads each back as text.
ALTER TABLE "MediaGroup" ALTER "type" TYPE VARCHAR(255);
ALTER TABLE "MediaGroup" ALTER "tab_collation_order" TYPE VARCHAR(255);
ALTER TABLE "MediaGroup" ALTER "us_basic_size" TYPE VARCHAR(255);
ALTER TABLE "MediaGroup" ALTER "opacity_level" TYPE VARCHAR(255);
