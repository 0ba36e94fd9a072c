/*
 * Holds directory attribute-name strings and the exception type that ExchangeFactory throws after
 * it logs a failure.
 */
using System;

namespace TORTEZA.ExchangeWriter
{
    static class Constants
    {
        public class General
        {
            public static string MS_EXCHANGE_HOME_SERVER_NAME = "msExchHomeServerName";
            public static string MS_EXCHANGE_SAM_ACCOUNT_NAME = "samaccountname";
        }

        public class ExchangeExceptions:Exception
        {
        
        }

    }

}
