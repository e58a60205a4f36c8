namespace VELRITIX.AccessDevice.HyPASController.Helpers.Converters
{
    /// <summary>
    /// Interface help to convert object value from data to Soap and vice versa
    /// </summary>
    /// <typeparam name="TDataObject">type of data object</typeparam>
    /// <typeparam name="TSoapObject">type of Soap object</typeparam>
    public interface IHyPASValueConverter<TDataObject, TSoapObject>
    {
        /// <summary>
        /// Convert a data object to Soap object
        /// </summary>
        /// <param name="data" type="TDataObject">data object</param>
        /// <returns><see cref="TSoapObject"/>an instance of <see cref="TSoapObject"/></returns>
        TSoapObject ToSoap(TDataObject data);
        /// <summary>
        /// Convert a Soap object to data object
        /// </summary>
        /// <param name="soap" type="TSoapObject">Soap object</param>
        TDataObject ToData(TSoapObject soap);
    }
}
