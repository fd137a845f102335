/// <summary>
/// Plain enums with no behaviour. Most are numbered from 0, but several set explicit values, so a
/// default field does not always land on a named or neutral member.
/// </summary>
public enum IOSDateTimePickerMode {
    /// <summary>
    /// Numbering starts at 1, so a default field of this type, with value 0, matches no named
    /// member.
    /// </summary>
    Time = 1,
    Date = 2,
    DateAndTime = 3,
    CountdownTimer = 4
}

public enum IOSDialogResult {
    YES,
    NO,
    RATED,
    REMIND,
    DECLINED
}

public enum IOSGalleryLoadImageFormat {
    PNG,
    JPEG
}

public enum IOSTransactionErrorCode {
    SKErrorUnknown,
    SKErrorClientInvalid,
    SKErrorPaymentCanceled,
    SKErrorPaymentInvalid,
    SKErrorPaymentNotAllowed,
    SKErrorStoreProductNotAvailable,
    SKErrorPaymentNoPurchasesToRestore,
    SKErrorPaymentServiceNotInitialized,
    /// <summary>
    /// SKErrorNone is last, with value 8, so an unset field reads as SKErrorUnknown rather than as
    /// no error.
    /// </summary>
    SKErrorNone
}

public enum ISD_PlistValueTypes {
    String,
    Integer,
    Float,
    Boolean,
    Array,
    Dictionary
}

public enum ISN_Bool {
    /// <summary>
    /// Yes is 0, so it is the default value of an unset field.
    /// </summary>
    Yes,
    No
}

public enum ISN_ImageSource {
    Library,
    Album,
    Camera
}

public enum ISN_InAppType {
    Consumable,
    NonConsumable
}

public enum ISN_InterfaceIdiom {
    Phone = 0,
    Pad = 1,
    /// <summary>
    /// Undefined is -1, outside the 0 and 1 used by Phone and Pad.
    /// </summary>
    Undefined = -1
}

public enum ISN_SoomlaAction {
    UPDATE_STATUS,
    UPDATE_STORY,
    UPLOAD_IMAGE,
    GET_CONTACTS,
    GET_FEED
}

public enum ISN_SoomlaEvent {
    /// <summary>
    /// Values start at 1, so 0 names none of these events.
    /// </summary>
    STARTED = 1,
    FINISHED = 2,
    CANCELLED = 3,
    FAILED = 4
}

public enum ISN_SoomlaProvider {
    FACEBOOK,
    FOURSQUARE,
    GOOGLE,
    LINKEDIN,
    MYSPACE,
    TWITTER,
    YAHOO,
    SALESFORCE,
    YAMMER,
    RUNKEEPER,
    INSTAGRAM,
    FLICKR
}

public enum InAppPurchaseState {
    Purchased,
    Failed,
    Deferred,
    Restored
}

public enum MP_MusicPlaybackState {
    Stopped,
    Playing,
    Paused,
    MPMInterrupted,
    SeekingForward,
    SeekingBackward
}

public enum MP_MusicRepeatMode {
    Default,
    None,
    One,
    All
}

public enum MP_MusicShuffleMode {
    Default,
    Off,
    Songs,
    Albums
}

public enum iAdGravity {
    TOP,
    BOTTOM
}
