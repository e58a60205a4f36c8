using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace OBROVIK.Utility.Common.Validation
{
    /// <summary>
    /// Turns the errors of a model state into one message.
    /// </summary>
    public static class ModelStateValidationHelper
    {
        /// <summary>
        /// The error messages of all invalid fields ("field: message"), one per line; an error
        /// with no message gives the text of its exception.
        /// </summary>
        public static string GenerateErrorMessage(ModelStateDictionary modelState)
        {
            if (modelState == null)
            {
                return string.Empty;
            }

            var messages = modelState
                .Where(entry => entry.Value != null && entry.Value.Errors.Count > 0)
                .SelectMany(entry => entry.Value.Errors.Select(error =>
                {
                    var text = !string.IsNullOrEmpty(error.ErrorMessage) ? error.ErrorMessage : error.Exception?.Message;
                    return string.IsNullOrEmpty(entry.Key) ? text : $"{entry.Key}: {text}";
                }));

            return string.Join(Environment.NewLine, messages);
        }
    }
}
