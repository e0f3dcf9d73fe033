using System.Collections.Generic;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Helper class for tracking validation messages.
    /// </summary>
    public class ResultContext : IResultContext
    {
        /// <summary>
        /// Both lists are created once and never replaced, so references handed out by
        /// ValidationMessages stay live.
        /// </summary>
        private readonly List<Message> messages;
        private readonly List<string> validationMessages;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultContext"/> class.
        /// </summary>
        public ResultContext()
        {
            messages = new List<Message>();
            validationMessages = new List<string>();
        }

        /// <summary>
        /// Adds the message.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="message">The message.</param>
        public void AddMessage(MessageCategory category, string message)
        {
            // Null or empty text is dropped silently. Duplicates are kept, and order of addition
            // is preserved.
            if (!string.IsNullOrEmpty(message))
            {
                var msg = new Message(category, message);
                // Categorised messages go to this list only; ValidationMessages is a separate list
                // and is not filled here.
                messages.Add(msg);
            }
        }

        /// <summary>
        /// Gets the validation messages.
        /// </summary>
        /// <value>
        /// The validation messages.
        /// </value>
        public List<string> ValidationMessages { get { return validationMessages; } }

    }

    /// <summary>
    /// Provides result details.
    /// </summary>
    public class Message
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="Message"/> class.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="value">The value.</param>
        public Message(MessageCategory category, string value)
        {
            // No validation here, so a Message built directly can hold null or empty text, unlike
            // one made through AddMessage.
            Category = category;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public MessageCategory Category { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get; set; }
    }


}
