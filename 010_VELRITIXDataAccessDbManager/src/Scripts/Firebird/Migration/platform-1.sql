ALTER TABLE "TaskDeviceMapping" ADD "device_id" VARCHAR(128);
ALTER TABLE "DeviceFirmware" ADD "duplex_document_processor" VARCHAR(255);
