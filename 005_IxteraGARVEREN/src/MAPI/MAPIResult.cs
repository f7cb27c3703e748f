/*
 * The result codes of Simple MAPI calls (MAPISendMail and its kin), as MAPIException reports them.
 */
namespace Ixtera.GARVEREN.MAPI
{
    /// <summary>
    /// The members carry the integers the MAPI calls return, so a returned code can be cast
    /// straight to this enum. A code with no member still casts, but prints as a number.
    /// </summary>
    public enum MAPIResult
    {
        /// <summary>
        /// Only zero means success. UserAbort marks a cancel by the user, not an error.
        /// </summary>
        Success = 0,
        UserAbort = 1,
        Failure = 2,
        LoginFailure = 3,
        DiskFull = 4,
        InsufficientMemory = 5,
        AccessDenied = 6,
        TooManySessions = 8,
        TooManyFiles = 9,
        TooManyRecipients = 10,
        AttachmentNotFound = 11,
        AttachmentOpenFailure = 12,
        AttachmentWriteFailure = 13,
        UnknownRecipient = 14,
        BadRecipientType = 15,
        NoMessages = 16,
        InvalidMessage = 17,
        TextTooLarge = 18,
        InvalidSession = 19,
        TypeNotSupported = 20,
        AmbiguousRecipient = 21,
        MessageInUse = 22,
        NetworkFailure = 23,
        InvalidEditFields = 24,
        InvalidRecipients = 25,
        NotSupported = 26
    }
}
