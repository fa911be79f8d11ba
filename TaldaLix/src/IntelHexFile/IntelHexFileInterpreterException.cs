/*
 * An Exception subtype that passes only a message to its base.
 */
namespace TaldaLix.IntelHexFile {
    using System;

    public class IntelHexFileInterpreterException : Exception {
        public IntelHexFileInterpreterException(string message) : base(message) {
        }
    }
}
