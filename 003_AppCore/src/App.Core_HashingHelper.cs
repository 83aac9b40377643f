/*
 * Hashes a file's contents with MD5 and returns the digest as a lowercased hex string.
 */
using System.IO;
using System.Text;
using System.Security.Cryptography;
namespace App.Core{
public class HashingHelper{public static TextValue ComputeFileHash(TextValue a)
{
using(MD5 e=FileWriter.CreateMd5('\u0382',1006))
using(FileStream b=StreamAdapter.OpenFileStream<string>((string)a,'\u0093','\u00B4'))
return (TextValue)ActionRunner.ToHexString(DigestHelper.ComputeDigest<HashAlgorithm,Stream>(e,b,558,'\u0203'),871,'\u0311')
.Replace(TextDecoder.Decode(2,null,1297452754),TextHelpers.DecodeString(7,null,977477775))
.ToLower();
}
	internal static Encoding GetEncoding(short a,int b)
{
return Encoding.UTF8;
}}
}
