/// <summary>
/// One song of the song list, known by its id; the JSON song data fills it because Program
/// deserializes with IncludeFields.
/// </summary>
public class Song {
    public string id;
}
