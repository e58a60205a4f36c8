-- VELRITIX default data.

-- The download counter is only ever incremented and read, so its single row must exist.
INSERT INTO "MsteInfo" ("download_count") VALUES (0);
