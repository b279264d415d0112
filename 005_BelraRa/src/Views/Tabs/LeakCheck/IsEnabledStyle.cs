/*
 * Style selector for rows in this view: a SequenceItemBase with IsEnabled true gets the IsEnabled
 * style, one with false gets IsNotEnabled, and any other item, including null, falls back to
 * IsEnabled.
 */
using System.Windows;
using System.Windows.Controls;
using Belrador.Common.Modules.Sequence.Models;

namespace BelraRa.Views.Tabs.LeakCheck
{
    public class IsEnabledStyle : StyleSelector
    {

        #region Public Properties

        /// <summary>
        /// If a style is left unset, SelectStyle returns null for the matching items.
        /// </summary>
        public Style IsEnabled { get; set; }

        public Style IsNotEnabled { get; set; }
        #endregion Public Properties

        #region Public Methods

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is SequenceItemBase) 
            {
                SequenceItemBase selectedItem = (SequenceItemBase)item;
                if (selectedItem.IsEnabled == true)
                {
                    return (this.IsEnabled);
                }
                else
                {
                    return (this.IsNotEnabled);
                }
            }
            else
            {
                return (this.IsEnabled);
            }
        }
        #endregion Public Methods
    }    
}
