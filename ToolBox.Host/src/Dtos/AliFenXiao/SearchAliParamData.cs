/*
 * Pairs an app id with a parameter string.
 */
namespace ToolBox.Host.Dtos.AliFenXiao
{
    using Newtonsoft.Json;

    public class SearchAliParamData
    {
        public long appId { get; set; }

        /// <summary>
        /// Newtonsoft.Json reads and writes this as "params", which is a C# keyword.
        /// </summary>
        [JsonProperty(PropertyName = "params")]
        public string para { get; set; }
    }
}
