// Stand-in for NetCommonLib (outside library): an exception reported between client and
// simulator server.
using System;

namespace NetCommonLib
{
    [Serializable]
    public class ExceptionData
    {
    }
}
