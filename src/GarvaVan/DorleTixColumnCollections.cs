using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace GarvaVan
{
    /// <summary>
    /// Typed list of column settings. The setter type-checks its value, but Add does not.
    /// </summary>
    public class DorleTixColumnCollections : System.Collections.CollectionBase
    {
        public void Add(DorleTixColumnProp oHeader)
        { 
            List.Add(oHeader);
        }

        public DorleTixColumnProp this[int Index]
        {
            get{return (DorleTixColumnProp)List[Index];}
            set
            {
                // The check is for the exact type, so an instance of a subclass of
                // DorleTixColumnProp is rejected here.
                if (!value.GetType().Equals(typeof(DorleTixColumnProp)))
                {
                    throw new Exception("Type can't be converted");
                }
                List[Index] = value;
            }
        }
    }
}
