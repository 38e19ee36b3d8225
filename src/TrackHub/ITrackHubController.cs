namespace TrackHub;

/// <summary>
/// The track hub screen as a controller of its cards. Nothing calls the screen through this
/// interface, so it declares no members.
/// </summary>
public interface ITrackHubController
{
}
