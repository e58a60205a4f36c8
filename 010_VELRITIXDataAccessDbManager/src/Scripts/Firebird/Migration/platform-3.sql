-- The polling jobs these rows name were kept in the scheduler's memory and are gone; without the
-- rows the polling manager schedules them again, now in the scheduler's store (see OBROVIK's
-- platform-2.sql).
DELETE FROM "PollingJobs";
