/*
 * Describes one team font entry and derives its download and preview locations from the stored
 * product file name. Both preview helpers build the same name pattern from the file name without
 * its extension. A remote preview and its local temp copy therefore share one file name.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using iHawkAppLibrary;

#endregion

namespace IxleTia
{
    [Serializable]
    public class TeamFontItem : BaseDataEntity
    {
        /// <summary>
        /// Keeps the file name exactly as it was set; single quotes are removed only when the
        /// property is read, for example a'b.ttf reads as ab.ttf.
        /// </summary>
        private string _productFileName;

        public TeamFontItem()
        {
        }

        public TeamFontItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public TeamFontItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {
        }

        public TeamFontItem(IDataReader dataReader) : base(dataReader)
        {
        }

        public string UserGuid { get; set; }
        public string ProductName { get; set; }
        public string Format { get; set; }
        public string Version { get; set; }

        public string ProductFileName
        {
            // 兼容旧版单引号导致断句的情况
            get { return _productFileName == null ? null : _productFileName.Replace("'", ""); }
            set { _productFileName = value; }
        }

        public string PreviewFileUrl { get; set; }
        public string ExpireDateStamp { get; set; }
        public bool IsActivated { get; set; }

        public string UploadId { get; set; }
        public int PartNumber { get; set; }
        public string PartBase64 { get; set; }
        public List<TeamFontPartTagItem> PartTagList { get; set; }

        public string GetRemoteFileUrl(string productFileUrlHeader, string userGuid)
        {
            // The header is joined as given, so it must end with its own separator: header H/,
            // guid g and name a.ttf give H/g/a.ttf.
            return productFileUrlHeader + userGuid + "/" + ProductFileName;
        }

        public string GetRemotePreviewFile(string previewTag, string colorTag, int fontSize,
            string TeamFontPreviewFileUrlHeader, string userGuid)
        {
            // The file name must contain a dot, because LastIndexOf returns -1 otherwise and
            // Substring then throws. For a.b.ttf with tags p and c at size 12, the name becomes
            // a.b_p_c_12.
            var previewFileName = string.Format("{0}_{1}_{2}_{3}",
                ProductFileName.Substring(0, ProductFileName.LastIndexOf('.')),
                previewTag,
                colorTag,
                fontSize
                );
            return TeamFontPreviewFileUrlHeader + userGuid + "/" + previewFileName + ".png";
        }

        public string GetLocalPreviewFile(string previewTag, string colorTag, int fontSize)
        {
            var previewFileName = string.Format("{0}_{1}_{2}_{3}",
                ProductFileName.Substring(0, ProductFileName.LastIndexOf('.')),
                previewTag,
                colorTag,
                fontSize
                );
            // Uses the same name as the remote preview, placed under the application temp path.
            return ApplicationManager.ApplicationDataTempPath + previewFileName + ".png";
        }
    }
}
