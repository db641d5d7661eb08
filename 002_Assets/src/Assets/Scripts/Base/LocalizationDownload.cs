/*
 * Downloads the encrypted localization text from LOCALIZATION_URL, or a default address, and
 * writes the raw text to LS.txt in persistentDataPath. It then decrypts the text and passes the
 * UTF-8 bytes to the callback; a download error passes null instead.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Text;

public class LocalizationDownload : MonoSingleton<LocalizationDownload>
{
    public void DownloadLocalFile( Action<byte[]> onComplete )
    {
        StartCoroutine(startDownload(onComplete));
    }

    IEnumerator startDownload(Action<byte[]> onComplete)
    {
        string path = System.Environment.GetEnvironmentVariable("LOCALIZATION_URL") ?? "https://cdn.rhythm-assets.example/Localization_encryption.txt";
        string outputPath = Application.persistentDataPath + "/LS.txt";

        // Removed first because FileMode.CreateNew throws IOException when the file already
        // exists.
        if (File.Exists(outputPath))
            File.Delete(outputPath);

        WWW www = new WWW(path);

        yield return www;

        if (www.error != null)
        {
            Utility.SafeInvoke( onComplete, null );
            yield break;
        }

        // 파일 생성
        FileStream fs = new FileStream(outputPath, FileMode.CreateNew);
        if (fs != null)
        {
            StreamWriter writer = new StreamWriter(fs);
            if (writer != null)
            {
                writer.Write(www.text);
                writer.Close();
            }
            fs.Close();
        }

        // The file keeps the encrypted text; only the callback receives decrypted data.
        string _decryptionString = BraveRix.TS_APIEncryptor.Decrypt( www.text);
        Utility.SafeInvoke(onComplete , Encoding.UTF8.GetBytes( _decryptionString ) );
    }
}
