/*
 * JSON shapes for server exchange: MessageForServer sends a uid with an array of GameForServer
 * records under the JsonProperty names, while MessageSendSuccess and Error model the replies.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace FiscalStatisticManager.Models
{
    public class MessageForServer
    {
        [JsonProperty("uid")]
        public string UID { get; set; }
        [JsonProperty("data")]
        public GameForServer[] Data { get; set; }
    }

    /// <summary>
    /// Every field is a string, including start, stop and kits_number, so times and counts must be
    /// formatted before serializing.
    /// </summary>
    public class GameForServer
    {
        [JsonProperty("start")]
        public string Start { get; set; }
        [JsonProperty("stop")]
        public string Stop { get; set; }
        [JsonProperty("kits_number")]
        public string Kits_number { get; set; }
        [JsonProperty("scenario")]
        public string Scenario { get; set; }
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    /// <summary>
    /// Without JsonProperty attributes Newtonsoft matches keys to these names, case-insensitively
    /// when deserializing.
    /// </summary>
    public class MessageSendSuccess
    {
        /// <summary>
        /// Статус сообщения об успешные записи на сервер
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// Количество записанных игр на сервер  
        /// </summary>
        public int Saved_games { get; set; }
    }

    /// <summary>
    /// Класс для парсинга
    /// </summary>
    public class ErrorDescription
    {
        public string status { get; set; }
        public string description { get; set; }
    }

    /// <summary>
    /// errors stays null when the parsed reply has no errors key.
    /// </summary>
    public class Error
    {
        public List<ErrorDescription> errors { get; set; }        
    }
}
