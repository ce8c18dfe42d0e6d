/*
 * An exception type with only a parameterless constructor, adding nothing to Exception.
 */
namespace SuDoku {
    using System;

    public class NoSolutionException : Exception {
        public NoSolutionException() : base() { 
        }
    }
}
