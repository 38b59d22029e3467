// Stand-in for the MSConnect SDK's exceptions that QuareFen.Translation looks for.
using System;

namespace OfficeSuite.MSConnect.Exceptions
{
    public class BadResponseException : Exception
    {
    }

    public class ServerUnavailableException : Exception
    {
    }
}
