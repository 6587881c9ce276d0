/// <summary>Available server (types) for internally used field operation codes.</summary>
public enum CustomAuthenticationType : byte
{
    /// <summary>Use a custom authentification service.</summary>
    Custom = 0,

    /// <summary>Authenticates users by their Steam Account. Set auth values accordingly!</summary>
    Steam = 1,

    /// <summary>Authenticates users by their Facebook Account. Set auth values accordingly!</summary>
    Facebook = 2,

    /// <summary>Disables custom authentification. Same as not providing any AuthenticationValues for connect (more precisely for OpAuthenticate).</summary>
    None = byte.MaxValue
}

/// <summary>Lists available cloud server regions as short string to access the correct server instance quickly and use matchmaking.</summary>
public enum CloudRegionCode
{
    /// <summary>European Servers (Amsterdam).</summary>
    eu = 0,

    /// <summary>US East (Washington DC).</summary>
    us = 1,

    /// <summary>Asian Servers (Singapore).</summary>
    asia = 2,

    /// <summary>Japanese Servers (Tokyo).</summary>
    jp = 3,

    /// <summary>Australian Servers (Melbourne).</summary>
    au = 5,

    /// <summary>No region selected.</summary>
    none = 4
}

/// <summary> Bit-flags to allow and deny access to cloud and dedicated hardware servers. </summary>
[System.Flags]
public enum CloudRegionFlag
{
    /// <summary>Cloud Europe (Amsterdam).</summary>
    eu = 1,
    
    /// <summary>Cloud US East (Washington DC).</summary>
    us = 2,

    /// <summary>Cloud Asia (Singapore).</summary>
    asia = 4,

    /// <summary>Cloud Japan (Tokyo).</summary>
    jp = 8,

    /// <summary>Cloud Australia (Melbourne).</summary>
    au = 16
}

/// <summary>
/// Names carry no shown meaning beyond their values; UNKNOWN is the default 0.
/// </summary>
public enum CallbackType
{
    UNKNOWN = 0,
    DISPOSABLE = 1,
    PERMANENT = 2,
}

/// <summary>
/// Implicit values 0 to 4 follow declaration order, so reordering changes stored or compared
/// numbers.
/// </summary>
public enum ConnectionState
{
    Disconnected,
    Connecting,
    Connected,
    Disconnecting,
    InitializingApplication
}
