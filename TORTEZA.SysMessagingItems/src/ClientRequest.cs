
/*
 * Defines the client request keywords as string constants, each beginning with a colon. The class
 * has no state or methods; C# const strings are compiled into any code that references them.
 */
namespace TORTEZA.SysMessagingItems
{
    public class ClientRequest
    {
        public const string INDEX = ":INDEX";
        public const string RESET = ":ResetVariables";

        public const string LOAD_DLL = ":LoadDll";
        public const string SEARCH = ":Search";
        public const string CREATE = ":CreateInstance";
        public const string IS_INSTANTIATED = ":IsSearchObjectInstantiated";
        public const string GETLIST_OF_FIELDS = ":GetListOfFieldsForIndexing";
        public const string GETLIST_FROM_XML = ":GetDllNameAndCategoryFromXmlFile";

        public const string PARAMS = ":PARAMS";
    }
}
