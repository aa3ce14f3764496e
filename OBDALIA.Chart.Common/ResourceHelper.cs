/*
 * Loads the dictionary at the given URI into a new ResourceDictionary on every call and returns
 * the entry stored under the key; nothing is cached between calls.
 */
using System.Windows;

namespace OBDALIA.Chart.Common
{
    /// <summary>
    /// ResourceHelper:读取资源操作类
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// 方法 在ResourceDictionary中根据资源键提取指定的Resource
        /// </summary>
        public static object GetResourceFromGeneric(string uriString, object resourceKey)
        {
            var resourceDictionary = new ResourceDictionary();
            resourceDictionary.Source = new System.Uri(uriString, System.UriKind.RelativeOrAbsolute);
            return resourceDictionary[resourceKey];
        }
    }
}
