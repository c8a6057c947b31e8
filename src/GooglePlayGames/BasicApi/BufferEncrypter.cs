/*
 * Callback that encrypts or decrypts a byte buffer, chosen by the flag.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
