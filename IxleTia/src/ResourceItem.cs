/*
 * Describes one resource file by name, base64 preview content, path and URL, and parses it from
 * JSON into an item or into an item flagged with the error.
 */
using Newtonsoft.Json;
using System;

namespace IxleTia
{
    /// <summary>
    /// 资源类
    /// </summary>
    public class ResourceItem : iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 预览文件base64编码
        /// </summary>
        public string Base64String { get; set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 文件链接
        /// </summary>
        public string Url { get; set; }


        /// <summary>
        /// 通过Json解析得到对象,如果失败则直接返回对象的Exception属性为true
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <returns></returns>
        public static ResourceItem GetEntityByJson(string json)
        {
            // Blank input gives an error item with the argument-null message for json, without
            // calling the parser.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new ResourceItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException(nameof(json)).Message
                };
            }
            try
            {
                // The class declares no constructor, so Json.NET uses the implicit parameterless
                // one, and missing keys leave the strings null.
                return JsonConvert.DeserializeObject<ResourceItem>(json);
            }
            catch (Exception e)
            {
                // A parse failure keeps only its message.
                return new ResourceItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message
                };
            }
        }
    }
}
