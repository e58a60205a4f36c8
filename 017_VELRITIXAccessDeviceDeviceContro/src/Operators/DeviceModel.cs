namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Device model kinds as the logic types of the model logic table that operators switch on.
    /// </summary>
    public static class DeviceModel
    {
        public enum ModelTypes
        {
            ImageCenterA = 1,
            ImageCenterB = 2,
            GenericB = 2,
            PagisD = 3,
            GenericCorpD = 4
        }
    }
}
