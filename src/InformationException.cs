using System;

namespace Quest.Toad.Exceptions {
    /// <summary>
    /// An exception whose message is meant for the user.
    /// </summary>
    public class InformationException : Exception {
        public InformationException(string message) : base(message) {
        }
    }
}
