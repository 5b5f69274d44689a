/*
 * Gets an OAuth2 access token for Firebase Cloud Messaging from a service-account credential file
 * under the given directory, scoped to messaging. Nothing is thrown; failures come back as a
 * prefixed message string in place of the token.
 */
using System;
using System.IO;
using Google.Apis.Auth.OAuth2;

namespace FirebaseAdminClient
{
    public class FirebaseAdminAccess
    {
        public string GetFCMAuthToken(string uid, string keyFilePath)
        {
            string authKey = "";

            try
            {
                string[] scopes = new string[]
                {
                "https://www.googleapis.com/auth/firebase.messaging"
                };

                // The key file holds the service account credential as JSON.
                using (FileStream stream = new FileStream(string.Format("{0}\\CLRLib\\InputCard.bin2", keyFilePath), FileMode.Open, FileAccess.Read))
                {
                    // CreateScoped returns a new credential limited to the messaging scope.
                    GoogleCredential credential = GoogleCredential.FromStream(stream).CreateScoped(scopes);
                    // Get authentication key from the service account credential
                    authKey = credential.UnderlyingCredential.GetAccessTokenForRequestAsync(null).Result;
                }

                if (string.IsNullOrEmpty(authKey))
                {
                    authKey = "[Dev][FirebaseAdminAccess] GetFCMAuthToken Failed!";
                }
            }
            catch (Exception e)
            {
                // Callers tell errors from tokens only by this prefix.
                authKey = string.Format("[Dev][FirebaseAdminAccess] GetFCMAuthToken exception: {0}", e.Message);
            }

            return authKey;
        }        
    }
}
