/*
 * Lets a ListBox swap its ItemsPanel for an alternative template while IsSuperposed is true and
 * put the earlier panel back when it turns false. Both dependency properties share
 * OnSetSuperposed, and the panel in use before the switch is kept in originalItemsPanelTemplate
 * between calls.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace OBDALIA.Chart.Controls
{
    public class SuperposedItemListBox : ListBox
    {
        #region Dependency properties

        public static readonly DependencyProperty SuperposedItemsPanelTemplateProperty = DependencyProperty.Register(
            "SuperposedItemsPanelTemplate",
            typeof(ItemsPanelTemplate),
            typeof(SuperposedItemListBox),
            new PropertyMetadata(null, OnSetSuperposed));

        public static readonly DependencyProperty IsSuperposedProperty = DependencyProperty.Register(
            "IsSuperposed",
            typeof(bool),
            typeof(SuperposedItemListBox),
            new PropertyMetadata(false, OnSetSuperposed));

        #endregion

        #region Public properties

        /// <summary>
        /// Written only when IsSuperposed turns true and never cleared, so each later false-state
        /// callback, a template change included, restores this same panel, replacing any ItemsPanel
        /// set while superposed.
        /// </summary>
        ItemsPanelTemplate originalItemsPanelTemplate = null;

        [Category("TCChart")]
        public ItemsPanelTemplate SuperposedItemsPanelTemplate
        {
            get { return (ItemsPanelTemplate)GetValue(SuperposedItemsPanelTemplateProperty); }
            set { SetValue(SuperposedItemsPanelTemplateProperty, value); }
        }

        [Category("TCChart")]
        public bool IsSuperposed
        {
            get { return (bool)GetValue(IsSuperposedProperty); }
            set { SetValue(IsSuperposedProperty, value); }
        }


        #endregion

        #region Public methods

        public SuperposedItemListBox()
        {
            DefaultStyleKey = typeof(SuperposedItemListBox);

        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs when either property changes. The panel to restore is saved only when IsSuperposed
        /// itself turns true, so changing the template while it is already true keeps the saved
        /// panel and only swaps in the new template.
        /// </summary>
        private static void OnSetSuperposed(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            SuperposedItemListBox instance = sender as SuperposedItemListBox;

            if (null != instance)
            {
                // If IsSuperposed turns true before SuperposedItemsPanelTemplate is set,
                // ItemsPanel becomes null until the template arrives and the callback runs again.
                if (true == instance.IsSuperposed)
                {
                    if (IsSuperposedProperty == args.Property)
                        instance.originalItemsPanelTemplate = instance.ItemsPanel;
                    instance.ItemsPanel = instance.SuperposedItemsPanelTemplate;
                }
                else
                {
                    // Matters when IsSuperposed has never been true, for instance when only the
                    // template changes: ItemsPanel is then left as it is.
                    if (null != instance.originalItemsPanelTemplate)
                    {
                        instance.ItemsPanel = instance.originalItemsPanelTemplate;
                    }
                }
            }
        }


        #endregion
    }
}
