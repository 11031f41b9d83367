using System.Collections.Generic;

namespace P3Tools.P3;

/// <summary>
/// The parts playlists, keyed by P3PartsPlaylists.GetPartsPlayListId; Values come in id order.
/// </summary>
public class P3PartsPlaylistsSet : SortedDictionary<int, P3PartsPlaylists>
{
}
