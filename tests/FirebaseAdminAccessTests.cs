/*
 * Tests GetFCMAuthToken against a local token-server stub that returns the JWT's claims segment as
 * the token, and tests what it returns when no key file exists.
 */
using System;
using System.Buffers.Text;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using FirebaseAdminClient;
using Xunit;

public class FirebaseAdminAccessTests
{
    [Fact]
    public void GetFCMAuthTokenReturnsTokenScopedToMessaging()
    {
        var url = "http://localhost:8091/";
        TokenServer.Start(url);
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        var key = new { type = "service_account", client_email = "a@b.c", private_key = RSA.Create().ExportPkcs8PrivateKeyPem(), token_uri = url };
        // Writes the service-account JSON, whose token_uri is the stub, beneath the directory
        // passed as the second argument.
        File.WriteAllText(path + "\\CLRLib\\InputCard.bin2", JsonSerializer.Serialize(key));
        var token = new FirebaseAdminAccess().GetFCMAuthToken("uid", path);
        // The token is the Base64Url claims segment, so decoding it reveals the requested scope.
        Assert.Contains("https://www.googleapis.com/auth/firebase.messaging", Encoding.UTF8.GetString(Base64Url.DecodeFromChars(token)));
    }

    [Fact]
    public void MissingKeyFileReturnsExceptionText()
    {
        // A fresh GUID path means no key file exists there.
        var text = new FirebaseAdminAccess().GetFCMAuthToken("uid", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        Assert.StartsWith("[Dev][FirebaseAdminAccess] GetFCMAuthToken exception:", text);
    }
}
