/*
 * Carries one record's long key together with a map of extra column names to values, which the
 * constructor creates empty.
 */
using System.Collections.Generic;

namespace UpdateBase
{
    public class SvodHeadTransport
    {
        public long Rn { get; set; }
        
                
        /// <summary>
        /// Дополнительные колонки для svodHead
        /// </summary>
        public Dictionary<string,object> addColumn;

        public SvodHeadTransport()
        {
            this.addColumn = new Dictionary<string, object>();
        }
    }
}
