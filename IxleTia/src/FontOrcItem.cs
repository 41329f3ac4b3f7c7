/*
 * Models the result of a font-recognition call. FontOrcItem holds the record and user fields plus
 * the recognizer output, which nests run parameters, timings and one TextLine per entry of
 * text_lines. Properties with a JsonProperty attribute bind to the snake_case keys shown, and the
 * rest bind by their own names, which Json.NET matches without regard to case. Every list is null
 * when its key is missing, and numeric fields fall back to zero.
 */
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    public class FontOrcItem : iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// All four constructors only forward to the base entity, and none fills the recognition
        /// fields.
        /// </summary>
        public FontOrcItem()
            : base()
        {

        }
        public FontOrcItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }
        public FontOrcItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }
        public FontOrcItem(IDataReader dataReader)
            : base(dataReader)
        {

        }

        public string CnName { get; set; }
        public string RecordOcrFontGuid { get; set; }   //这次Orc识别记录的GUID
        public int IsPublic { get; set; }
        public string UserCollectionFlag { get; set; }

        public string UserPraiseFlag { get; set; }
        public string OrcFontGuid { set; get; }
        public int FontGuid { set; get; }

        public string UserGuid { set; get; }

        public string CheckResult { set; get; }
        /// <summary>
        /// Held as a string, so any numeric use needs an explicit parse.
        /// </summary>
        public string RemainQuantity { set; get; }
        public string IsNewUser { set; get; }
        public string OrcFont { set; get; }
        [Newtonsoft.Json.JsonProperty("out_img_size")]
        public List<int> OutImgSize { get; set; }
        [Newtonsoft.Json.JsonProperty("rtparams")]
        public RtParams RtParams { get; set; }
        [Newtonsoft.Json.JsonProperty("timing")]
        public Timing Timing { get; set; }
        [Newtonsoft.Json.JsonProperty("text_lines")]
        public List<TextLine> TextLines { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMsg { get; set; }
    }

    /// <summary>
    /// Run parameters from the recognizer. Image size and start time arrive as strings and are not
    /// parsed here.
    /// </summary>
    public class RtParams
    {
        [Newtonsoft.Json.JsonProperty("image_name")]
        public string ImageName { get; set; }
        [Newtonsoft.Json.JsonProperty("image_size")]
        public string ImageSize { get; set; }
        [Newtonsoft.Json.JsonProperty("start_time")]
        public string StartTime { get; set; }
    }

    /// <summary>
    /// Per-stage timing values, read as floats from the timing object.
    /// </summary>
    public class Timing
    {
        [Newtonsoft.Json.JsonProperty("l_detector")]
        public float Detector { get; set; }
        /// <summary>
        /// Has no JsonProperty, so it binds by its own name to a key spelled s_detector.
        /// </summary>
        public float s_detector { get; set; }
        [Newtonsoft.Json.JsonProperty("recognition")]
        public float Recognition { get; set; }
    }

    /// <summary>
    /// One entry of the text_lines array: the recognized text, a font label id and name, a score,
    /// top-k lists and eight integer coordinates.
    /// </summary>
    public class TextLine
    {
        [Newtonsoft.Json.JsonProperty("record_ocr_font_guid")]
        public string RecordOcrFontGuid { get; set; }  //云端数据库OcrFont表的OcrFontGuid

        [Newtonsoft.Json.JsonProperty("font_label_id")]
        public int FontLabelId { get; set; }   //该标签属于的字体Id，与Orc业务有关，非字体大小

        [Newtonsoft.Json.JsonProperty("font_name")]
        public string FontName { get; set; }  //字体名

        [Newtonsoft.Json.JsonProperty("l_text_box_angle")]
        public double TextBoxAngle { get; set; }

        [Newtonsoft.Json.JsonProperty("tl_font_pro")]
        public float TextLineFontPro { get; set; }

        [Newtonsoft.Json.JsonProperty("tl_text_content")]
        public string TextLineContent { get; set; }

        /// <summary>
        /// The four topk_ arrays are bound independently, and nothing here ties their lengths or
        /// orders together.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("topk_font_pro")]
        public List<float> TopKFontPro { get; set; }

        [Newtonsoft.Json.JsonProperty("topk_font_id")]
        public List<int> TopKFontId { get; set; }
        [Newtonsoft.Json.JsonProperty("topk_record_ocrfont_guid")]
        public List<string> TopKRecordOcrFontGuid { get; set; }   //云端数据库OcrFont表的OcrFontGuid

        [Newtonsoft.Json.JsonProperty("topk_font_type")]
        public List<string> TopKFontType { get; set; }
        /// <summary>
        /// Coordinates bind as integers from the keys x0 to x3 and y0 to y3, and a missing key
        /// leaves 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("x0")]
        public int X0 { get; set; }
        [Newtonsoft.Json.JsonProperty("x1")]
        public int X1 { get; set; }
        [Newtonsoft.Json.JsonProperty("x2")]
        public int X2 { get; set; }
        [Newtonsoft.Json.JsonProperty("x3")]
        public int X3 { get; set; }
        [Newtonsoft.Json.JsonProperty("y0")]
        public int Y0 { get; set; }
        [Newtonsoft.Json.JsonProperty("y1")]
        public int Y1 { get; set; }
        [Newtonsoft.Json.JsonProperty("y2")]
        public int Y2 { get; set; }
        [Newtonsoft.Json.JsonProperty("y3")]
        public int Y3 { get; set; }
    }
}
