-- The HyPAS activation cache: per device and application, the licence key (encrypted) of the last
-- activation that succeeded with a licence key and whether it was an official licence. 100's worker
-- keeps it (052's UpsertHyPASActivationCache, matching device and application) and 073's
-- activation-info reads it back (SelectAllHyPASActivationCache).
CREATE TABLE "HyPASActivationCache"
(
    "device_id" VARCHAR(128),
    "application_id" VARCHAR(1024),
    "activation_key" VARCHAR(1024),
    "is_official_license_type" SMALLINT
);
