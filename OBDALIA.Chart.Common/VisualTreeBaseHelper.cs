/*
 * Looks up elements in the WPF visual tree: GetChild searches the name scope of the first visual
 * child, and GetParent climbs the ancestors until one's runtime type name matches.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace OBDALIA.Chart.Common
{
    /// <summary>
    /// VisualTree辅助类
    /// </summary>
    public static class VisualTreeBaseHelper
    {
        #region 公共方法

        #region 获取对象的子对象

        /// <summary>
        /// 获取指定可点击对象的直接子对象. 
        /// </summary>
        /// <param name="parent">父对象. 注意: 本方法必须在 parent 已经实例化后才能调用</param>
        /// <param name="childName">子对象名称.</param>
        public static UIElement GetChild(DependencyObject parent, string childName)
        {
            // Only visual child 0 is used, so the name is resolved through that element's FindName
            // rather than by walking further children.
            var child = VisualTreeHelper.GetChild(parent, 0) as FrameworkElement;
            if (child != null)
            {
                return child.FindName(childName) as UIElement;
            }
            return null;
        }

        #endregion

        #region 获取顶级父对象

        /// <summary>
        /// 通过类型名称获得最近的父UIElement
        /// </summary>
        /// <param name="child">子对象（注意本方法必须在child已经实例化后才能调用）</param>
        /// <param name="parentType">父对象类型名称</param>
        public static UIElement GetParent(DependencyObject child, string parentType)
        {
            // get parent item
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            // The search starts at the parent, so the child itself is never returned; type names
            // are compared without namespace and ignoring case, so "grid" matches Grid.
            while (parentObject != null
                && (parentObject.GetType().Name).Equals(parentType, StringComparison.OrdinalIgnoreCase) == false)
            {
                // get parent item
                parentObject = VisualTreeHelper.GetParent(parentObject);
            }

            // Reaching the root without a match gives null.
            return parentObject as UIElement;
        }

        #endregion

        #endregion
    }
}
