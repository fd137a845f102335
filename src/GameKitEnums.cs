/// <summary>
/// Plain enums with no behaviour. Most are numbered from 0 in declaration order, but
/// GK_CollectionType and GK_TimeSpan assign explicit numbers in reverse order, so convert those by
/// value, not by position.
/// </summary>
public enum GK_CollectionType {
    /// <summary>
    /// GLOBAL is 1 and FRIENDS is 0, so casting 0 yields FRIENDS, the member declared second.
    /// </summary>
    GLOBAL = 1,
    FRIENDS = 0
}

public enum GK_InviteRecipientResponse {
    Accepted,
    Declined,
    Failed,
    Incompatible,
    UnableToConnect,
    NoAnswer
}

public enum GK_MatchSendDataMode {
    RELIABLE,
    UNRELIABLE
}

public enum GK_MatchType {
    TurnBased,
    RealTime
}

public enum GK_PhotoSize {
    GKPhotoSizeSmall,
    GKPhotoSizeNormal
}

public enum GK_PlayerConnectionState {
    Unknown,
    Connected,
    Disconnected
}

public enum GK_TimeSpan {
    /// <summary>
    /// TODAY is 0, WEEK is 1 and ALL_TIME is 2, so an unset field reads as TODAY.
    /// </summary>
    ALL_TIME = 2,
    WEEK = 1,
    TODAY = 0
}

public enum GK_TurnBasedMatchOutcome {
    None,
    Quit,
    Won,
    Lost,
    Tied,
    TimeExpired,
    First,
    Second,
    Third,
    Fourth
}

public enum GK_TurnBasedMatchStatus {
    Unknown,
    Open,
    Ended,
    Matching
}

public enum GK_TurnBasedParticipantStatus {
    Unknown,
    Invited,
    Declined,
    Matching,
    Active,
    Done
}
