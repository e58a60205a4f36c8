/*
 * Base for two-way lookup tables. Subclasses fill Mapping in InitMapping, ToSoapData indexes the
 * dictionary, and ToDataObject scans all entries for the first key whose value equals the one
 * given.
 */
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper
{
    public abstract class MapperBase<TData, TSoap>
    {
        protected readonly Dictionary<TData, TSoap> Mapping = new Dictionary<TData, TSoap>();

        protected abstract void InitMapping();

        public virtual TSoap ToSoapData(TData data)
        {
            // An unmapped key throws KeyNotFoundException.
            return Mapping[data];
        }

        public virtual TData ToDataObject(TSoap soap)
        {
            foreach (var item in Mapping.Keys.Where(a => Mapping[a].Equals(soap)))
            {
                return item;
            }
            throw new System.ArgumentException(string.Format("\"{0}\" value wasn't found", soap));
        }
    }
}
