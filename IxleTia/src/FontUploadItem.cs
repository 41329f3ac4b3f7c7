/*
 * Describes one font file to upload, with its name, format, version and upload file name, and
 * holds the file bytes in FileBuffer. FileBuffer is excluded from JSON, so an item built by
 * GetEntityByJson always has it null and the bytes must be attached separately.
 */
using Newtonsoft.Json;
using System;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// C端字体上传类
    /// </summary>
    public class FontUploadItem : iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// 用户GUID
        /// </summary>
        public string UserGuid { get; set; }

        /// <summary>
        /// 字体名
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 文件格式
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 文件名(上传用)
        /// </summary>
        public string ProductFileName { get; set; }

        /// <summary>
        /// 文件
        /// </summary>
        [JsonIgnore]
        public byte[] FileBuffer { get; set; }

        /// <summary>
        /// The constructors forward to the base entity and set none of the upload fields.
        /// </summary>
        public FontUploadItem() : base()
        {

        }

        public FontUploadItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public FontUploadItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public FontUploadItem(IDataReader dataReader) : base(dataReader)
        {

        }

        /// <summary>
        /// 通过Json解析得到对象,如果失败则直接返回对象的Exception属性为true
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <returns></returns>
        public static FontUploadItem GetEntityByJson(string json)
        {
            // Blank input gives an error item whose message is the argument-null text for json.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontUploadItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException(nameof(json)).Message
                };
            }
            try
            {
                // Only the metadata fields can come from the JSON text.
                return JsonConvert.DeserializeObject<FontUploadItem>(json);
            }
            catch (Exception e)
            {
                // A parse failure keeps the exception's message, not the exception itself.
                return new FontUploadItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message
                };
            }
        }
    }
}
