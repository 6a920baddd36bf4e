/*
 * Sends files and file hashes to a scanning web service and reads its JSON answers. GetReport and
 * Rescan post a small form through PostForm, and Scan streams a multipart upload. All three go
 * through Post, which writes the body, turns a 204 answer into a quota exception and fills a
 * ScanReport or ScanResult with DataContractJsonSerializer.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using Nomad.Commons;

namespace Nomad.Plugin.VirusTotalPlugin
{
 /// <summary>
 /// Calls the scanning service's public API v2; the address and key come from VIRUSTOTAL_URL and VIRUSTOTAL_APIKEY.
 /// </summary>
 public static class VirusTotalClient
 {
  /// <summary>
  /// Trailing slashes are cut so that joining with /file/ gives a single slash.
  /// </summary>
  private static readonly string Url = (Environment.GetEnvironmentVariable("VIRUSTOTAL_URL") ?? "https://www.virustotal.com/vtapi/v2").TrimEnd('/');
  /// <summary>
  /// An unset key becomes an empty string and is still sent.
  /// </summary>
  private static readonly string ApiKey = Environment.GetEnvironmentVariable("VIRUSTOTAL_APIKEY") ?? string.Empty;

  public static ScanReport GetReport(byte[] md5)
  {
   return PostForm<ScanReport>("report", ByteArrayHelper.ToString(md5));
  }

  public static ScanResult Rescan(Guid fileId)
  {
   // Format N writes the Guid as 32 hex digits without hyphens.
   return PostForm<ScanResult>("rescan", fileId.ToString("N"));
  }

  public static ScanResult Scan(string name, Stream content)
  {
   string boundary = "----" + Guid.NewGuid().ToString("N");
   byte[] head = Encoding.UTF8.GetBytes(string.Format("--{0}\r\nContent-Disposition: form-data; name=\"apikey\"\r\n\r\n{1}\r\n--{0}\r\nContent-Disposition: form-data; name=\"file\"; filename=\"{2}\"\r\nContent-Type: application/octet-stream\r\n\r\n", boundary, ApiKey, name));
   byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
   return Post<ScanResult>("scan", "multipart/form-data; boundary=" + boundary, body =>
   {
    body.Write(head, 0, head.Length);
    // Copies from the stream's current position to its end; the stream is not closed here.
    content.CopyTo(body);
    body.Write(tail, 0, tail.Length);
   });
  }

  private static T PostForm<T>(string action, string resource)
  {
   // Only the key is escaped, because the resource values the callers pass are hex digits and need
   // no escaping.
   byte[] form = Encoding.ASCII.GetBytes("apikey=" + Uri.EscapeDataString(ApiKey) + "&resource=" + resource);
   return Post<T>(action, "application/x-www-form-urlencoded", body => body.Write(form, 0, form.Length));
  }

  private static T Post<T>(string action, string contentType, Action<Stream> writeBody)
  {
   HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + "/file/" + action);
   request.Method = "POST";
   request.ContentType = contentType;
   // The body stream is closed before GetResponse, which HttpWebRequest needs in order to complete
   // the upload.
   using (Stream body = request.GetRequestStream())
   {
    writeBody(body);
   }

   // GetResponse throws a WebException for error status codes, so only successful answers reach
   // the checks below.
   using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
   {
    // The service answers 204 with an empty body once the request quota is used up.
    if (response.StatusCode == HttpStatusCode.NoContent)
    {
     throw new VirusTotalQuotaExceededException();
    }

    using (Stream stream = response.GetResponseStream())
    {
     return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
    }
   }
  }
 }

 /// <summary>
 /// The service's report on a file (file/report).
 /// </summary>
 [DataContract]
 public class ScanReport
 {
  /// <summary>
  /// The serializer fills these private fields and private setters, and the public properties parse
  /// them when read.
  /// </summary>
  [DataMember(Name = "scan_date")]
  private string _ScanDate;
  [DataMember(Name = "permalink")]
  private string _PermaLink;

  [DataMember(Name = "resource")]
  public string Resource { get; private set; }
  [DataMember(Name = "response_code")]
  public int ResponseCode { get; private set; }
  [DataMember(Name = "positives")]
  public int Positives { get; private set; }
  [DataMember(Name = "total")]
  public int Total { get; private set; }

  /// <summary>
  /// The scan time in local time; the service sends it in UTC.
  /// </summary>
  public DateTime ScanDate
  {
   // AssumeUniversal reads the text as UTC and returns it converted to local time; a missing or
   // differently formatted date throws here, not during deserialization.
   get { return DateTime.ParseExact(_ScanDate, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal); }
  }

  public Uri PermaLink
  {
   get { return new Uri(_PermaLink); }
  }
 }

 /// <summary>
 /// The service's answer to a queued scan or rescan (file/scan, file/rescan).
 /// </summary>
 [DataContract]
 public class ScanResult
 {
  [DataMember(Name = "permalink")]
  private string _PermaLink;

  [DataMember(Name = "md5")]
  public string MD5 { get; private set; }

  public Uri PermaLink
  {
   get { return new Uri(_PermaLink); }
  }
 }
}
