using System;
using System.Linq;

namespace alraFen.liveChord.liveLib.Classes
{
    /// <summary>
    /// Represents the result from an application function task.
    /// </summary>
    public class AppResult
    {
        #region Fields
        /// <summary>
        /// Defaults to failed with an empty message, so a result must be marked successful on
        /// purpose.
        /// </summary>
        private bool successful = false;
        private string message = "";
        private object resultValue = null;
        #endregion

        #region Accessors...
        /// <summary>
        /// Gets the result status.
        /// </summary>
        /// <value>if <c>true</c> the result was successful; otherwise <c>false</c>.</value>
        public bool Successful
        {
            get { return this.successful; }
            set { this.successful = value; }
        }

        /// <summary>
        /// Gets the result message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        /// <summary>
        /// Gets or sets the result value.
        /// </summary>
        /// <value>The result value.</value>
        public object ResultValue
        {
            get { return resultValue; }
            set { resultValue = value; }
        }
        #endregion

        #region Constructors...
        /// <summary>
        /// Initializes a new instance of the <see cref="AppResult"/> class.
        /// </summary>
        public AppResult() { }
        #endregion

        /// <summary>
        /// Verifies whether the given result is successful.
        /// </summary>
        /// <param name="appResult">The AppResult.</param>
        /// <returns><c>true</c> if result was successful, otherwise <c>false</c> indicating
        /// the result was null or failed.</returns>
        public static Boolean VerifyResult(AppResult appResult)
        {
            // A null result counts as failure, so callers need no separate null check.
            return appResult != null && appResult.Successful;
        }

        /// <summary>
        /// Gets the message for the given result.
        /// </summary>
        /// <param name="appResult">The AppResult.</param>
        /// <returns>A message possibly describing the error.</returns>
        public static string GetMessage(AppResult appResult)
        {
            if (appResult != null)
            {
                return appResult.Message;
            }
            // Returned instead of null so callers can append the message to user text directly.
            return "The AppResult is empty.";
        }
    }
}
