/*
 * Keeps fixed string names in one static class, so all code refers to the same spelling.
 */
namespace DRASATECConsoleMU
{
    public static class Constant
    {
        /// <summary>
        /// Being const, these values are compiled into every caller, so changing one requires
        /// rebuilding the assemblies that use it.
        /// </summary>
        public const string NameAddressWEBserver = "addressWEBserver";
        public const string NameLoginWEBserver = "loginWEBserver";
        public const string NamePasswordWEBserver = "passwordWEBserver";
        public const string NamePakageSender = "pakagesender";
        public const string NameLoging = "loging";
        public const string NameLogingFolder = "logingFolder";
        public const string NameCollectionRecord = "collectionrecord";
    }
}
