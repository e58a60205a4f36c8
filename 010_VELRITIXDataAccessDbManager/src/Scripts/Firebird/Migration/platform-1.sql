ALTER TABLE "TaskDeviceMapping" ADD "device_id" VARCHAR(128);
