namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// Called whenever an invitation arrives that must either be accepted or defiantly declined.
    ///
    /// Client code (perhaps showing a dialog to the user) should always consider
    /// interrupting the user for high-signal events. Whether the game is already in
    /// multiplayer or not, the connected field on the Invitation should represent
    /// the players choice.
    ///
    /// If the currently
    /// displayed activity/viewcontroller shouldAutoAccept will be false. If shouldAutoAccept, is true, it indicates
    /// that no conflicting, the UI is already showing, and the game can simply accept
    /// the invitation on the user's behalf.
    ///
    /// Note that the method is not guaranteed to be called on the main thread.
    ///
    /// The invitation will only be non null if (shouldAutoAccept == true);
    ///
    /// </summary>
    /// <param name="invitation">Invitation that should be handled.</param>
    /// <param name="shouldAutoAccept">True iff an code downstream should assume that the UI is open.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
