ALTER TABLE "DeviceFirmware" ADD "duplex_document_processor" VARCHAR(255);
ALTER TABLE "OptionalFunctions" ADD "device_id" VARCHAR(128), ADD "status" INTEGER, ADD "license_type" INTEGER, ADD "remaining_counts" INTEGER, ADD "expiration_date" TIMESTAMP, ADD "is_key_required" SMALLINT, ADD "is_trial_activation_supported" SMALLINT;
