// Stands in for simmanager_lib's responses (SimManager web service client, outside library).
using System;

namespace simmanager_lib
{
    public static class Response
    {
        public enum ErrorType
        {
            NONE,
            NO_CONNECTION,
            INVALID_TOKEN
        }

        public class InvalidToken : Exception
        {
            public InvalidToken() : base("The SimManager access token is not valid")
            {
            }
        }
    }
}
