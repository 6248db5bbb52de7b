using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions
{
    /// <summary>
    /// Represents the response from AI for a smart paste operation.
    /// </summary>
    public class SmartPasteResponse
    {
        /// <summary>
        /// This is not initialized, so it stays null until assigned. Values are plain objects whose
        /// runtime type callers must check.
        /// </summary>
        public Dictionary<string, object> FieldValues { get; set; }
    }
}
