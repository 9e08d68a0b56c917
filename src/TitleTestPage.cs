/*
 * Encrypts and decrypts text between the page's text boxes using AES-128 in CBC mode with PKCS7
 * padding. Each button handler passes one box's text and a mode character to a single static
 * helper. The helper builds the key and IV from the same key string and returns Base64 ciphertext
 * or UTF-8 plaintext, which the handler writes into the paired output box. Any exception yields an
 * empty string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Cryptography;
using System.Text;

public partial class TitleTestPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void EncryptText(object sender, EventArgs e)
    {
        TextBox2.Text = AESEncodeDecode(TextBox1.Text, 'E', "<encryption-key>");
    }
    protected void DecryptText(object sender, EventArgs e)
    {
        TextBox4.Text = AESEncodeDecode(TextBox3.Text, 'D', "<encryption-key>");
    }
    /// <summary>
    /// An cIdentifier of 'E' encrypts and 'D' decrypts; any other character returns an empty
    /// string.
    /// </summary>
    private static string AESEncodeDecode(string strOriginal, char cIdentifier, string strKey)
    {
        string ret = string.Empty;
        RijndaelManaged crypto = new RijndaelManaged();
        try
        {
            crypto.Mode = System.Security.Cryptography.CipherMode.CBC;
            crypto.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            crypto.KeySize = 128;
            crypto.BlockSize = 128;
            byte[] kyBuf = System.Text.Encoding.UTF8.GetBytes(strKey);
            byte[] IvBuf = new byte[16];
            // The key's UTF-8 bytes fill a 16-byte buffer: a 5-byte key leaves 11 trailing zeros,
            // and a 20-byte key keeps only its first 16 bytes.
            int iLen = kyBuf.Length;
            if (iLen > IvBuf.Length)
            {
                iLen = IvBuf.Length;
            }
            Array.Copy(kyBuf, IvBuf, iLen);
            crypto.Key = IvBuf;
            crypto.IV = IvBuf;
            if (cIdentifier == 'E')
            {
                ICryptoTransform cTransform = crypto.CreateEncryptor();
                byte[] StrBuf = System.Text.Encoding.UTF8.GetBytes(strOriginal);
                ret = Convert.ToBase64String(cTransform.TransformFinalBlock(StrBuf, 0, StrBuf.Length));
            }
            else if (cIdentifier == 'D')
            {
                // Input that is not valid Base64 throws here and is caught below, as does a
                // decrypt that ends in bad padding.
                byte[] StrBuf = Convert.FromBase64String(strOriginal);
                ICryptoTransform cTransform = crypto.CreateDecryptor();
                byte[] bText = cTransform.TransformFinalBlock(StrBuf, 0, StrBuf.Length);
                ret = System.Text.Encoding.UTF8.GetString(bText);
            }
        }
        catch
        {
            ret = string.Empty;
        }
        finally
        {
            if (crypto != null)
            {
                crypto.Clear();
                crypto = null;
            }
        }
        return ret;
    }
}
