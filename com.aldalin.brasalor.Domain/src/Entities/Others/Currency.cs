/*
 * Data object for a currency, holding an ISO alphabetic code, an ISO numeric code and a name, all
 * stored as strings with no format checks.
 */
using com.aldalin.brasalor.Domain.Entities;

namespace com.aldalin.brasalor.Domain.Entities.Others
{
    public class Currency : AbstractDataObject
    {
        private string isoAlphaCode;
        private string isoNumericCode;
        private string name;

        public virtual string ISOAlphaCode { get => isoAlphaCode; set => isoAlphaCode = value; }
        public virtual string ISONumericCode { get => isoNumericCode; set => isoNumericCode = value; }
        public virtual string Name { get => name; set => name = value; }
    }
}
