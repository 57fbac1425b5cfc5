using System.IO;
using UnityEngine;

public class ImageDownloader {
    // fileUrl is under the data folder, for example "/Level/<id>.json".
    public static bool isFileExist(string fileUrl) {
        return File.Exists(Application.persistentDataPath + fileUrl);
    }
}
