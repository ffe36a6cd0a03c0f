/*
 * Lists the possible results of a media pack import, as members numbered implicitly from zero in
 * declaration order.
 */
namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:MEDIA_PACK_IMPORT_RESULT:flogi</summary>
    public enum MediaPackImportMediaPackImportResult
    {
        /// <summary>
        /// Value 0, so a default or unassigned field reads as this member; reordering members
        /// changes every stored number.
        /// </summary>
        ReadMpackSuccessful,
        MediaFamilyAlreadyExists,
        MediaCompatibilityVersionIncompatible,
        MediaPackVersionIncompatible,
        UnableToExtract,
        MissingProfiles,
        MissingHalftones,
        UnknownHalftones,
        InvalidProfile,
        MediaWithInconsistentFamily,
        NothingToImport,
        MediaFamilyNameTooLong,
        UnableToLoad
    };
    /// <summary>END=SHARED:MEDIA_PACK_IMPORT_RESULT:flogi</summary>
}
