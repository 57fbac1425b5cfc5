using System.Collections.Generic;

// The song list asset; its content ships as SongData.json beside this file.
public class SongData {
    public List<Song> listSong;
}
