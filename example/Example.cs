/*
 * Prints what GetFCMAuthToken returns for the first two command-line arguments.
 */
#:project ../src/FirebaseAdminClient.csproj
System.Console.WriteLine(new FirebaseAdminClient.FirebaseAdminAccess().GetFCMAuthToken(args[0], args[1]));
