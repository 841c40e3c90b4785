/*
 * An Item subtype that reports ItemType.WebNote. Its Url override passes straight through to the
 * base property and adds the editable, required and anywhere attributes.
 */
using System;

namespace Zalvozo.Entity.Objects
{
	public class WebNote : Item, IClickable
    {
        #region Props
        public override ItemType Type
        {
            get { return ItemType.WebNote; }
        }

        [ZalvozoAnywhere]
        [ZalvozoRequired]
        [ZalvozoEditable]
        public override string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                base.Url = value;
            }
        }

        #endregion // Props
    }
}
