/*
 * Talks to a remote store web service over HTTP: it posts an activation request and fetches the
 * product catalogue. Both calls build their address by appending a path to one static base URI set
 * in the static constructor. Activate sends a form-encoded POST with an Authorization header from
 * InitWriteRequest and turns the outcome into a WebServiceResult instead of throwing. GetProducts
 * issues an unauthenticated GET, parses the JSON with Json.NET dynamic objects and hands each item
 * to DecodeProductFromJSon. That method in turn calls DecodeReleaseFromJSon for every nested
 * release.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

using Newtonsoft.Json;

using Obnotec.TISIS.WebServices.ObnotecStore.Data;


namespace Obnotec.TISIS.WebServices.ObnotecStore
{
    /// <summary>
    /// ObnotecStore Web Service Implementation
    /// </summary>
    public static class ObnotecStoreService
    {
        /// <summary>
        /// Credential fragment that InitWriteRequest wraps and Base64-encodes; shared by every
        /// authenticated call.
        /// </summary>
        private static string ObnotecStoreServiceAuthHeaderValue;
        private static string ObnotecStoreServiceUri;

        /// <summary>
        /// Runs once before the first use of the class, so both fields are set before any request
        /// is built.
        /// </summary>
        static ObnotecStoreService()
        {
            ObnotecStoreServiceAuthHeaderValue = "<STORE_SERVICE_CREDENTIALS>";
            ObnotecStoreServiceUri = "https://store.example/";
        }

        /// <summary>
        /// Adds the Authorization header to a request that is about to be written; only Activate
        /// calls it, so GetProducts sends no such header.
        /// </summary>
        private static void InitWriteRequest(HttpWebRequest _WebRequest)
        {
            // For a stored value "abc" this yields "Basicabc ", whose ASCII bytes are
            // Base64-encoded and then prefixed with "Basic " to form the header.
            var authHeaderValue = string.Concat("Basic", ObnotecStoreServiceAuthHeaderValue, " ");
            var s_EncodeUserPass = Convert.ToBase64String(Encoding.ASCII.GetBytes(authHeaderValue));
            var authHeader = string.Concat("Basic", " ", s_EncodeUserPass);

            _WebRequest.Headers.Add(HttpRequestHeader.Authorization, authHeader);
        }

        /// <summary>
        /// Trigger System Activation
        /// </summary>
        public static WebServiceResult Activate(string _ActivationName, string _ActivationCompany, string _InstallationID)
        {
            // Any WebException is turned into Success = false with a short message, while other
            // exceptions propagate to the caller.
            var Result = new WebServiceResult();
            try
            {
                var webRequest = WebRequest.Create(new Uri(string.Concat(ObnotecStoreServiceUri, "<ACTIVATION_PATH>"))) as HttpWebRequest;

                // Whole seconds since the Unix epoch, truncated by the long cast, so 12.7 s
                // becomes 12; the same text is sent both as a header and as access_key.
                TimeSpan s_TimeSpan = DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1);
                long Timestamp = (long)s_TimeSpan.TotalSeconds;
                string refererrValue = "" + Timestamp;

                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Headers.Add("Referrer", refererrValue);
                // With no credentials set, authentication rests entirely on the header added by
                // InitWriteRequest.
                webRequest.Credentials = null;
                webRequest.PreAuthenticate = true;

                var ActivationName = _ActivationName;
                var ActivationCompany = _ActivationCompany;
                var InstallationID = _InstallationID;

                // Headers must all be set before GetRequestStream is called, because the request
                // cannot be changed once writing starts.
                InitWriteRequest(webRequest);

                StringBuilder postData = new StringBuilder();

                // The access_key pair is written before each of the three data fields, so the body
                // holds it three times.
                postData.Append("access_key=");
                postData.Append(refererrValue);

                postData.Append("&");

                postData.Append("Name=");
                // A null argument is sent as an empty value; escaping keeps characters such as "&"
                // or "=" from splitting the field.
                postData.Append(Uri.EscapeDataString(ActivationName ?? string.Empty));
                postData.Append("&");

                postData.Append("access_key=");
                postData.Append(refererrValue);

                postData.Append("&");

                postData.Append("Company=");
                postData.Append(Uri.EscapeDataString(ActivationCompany ?? string.Empty));
                postData.Append("&");

                postData.Append("access_key=");
                postData.Append(refererrValue);

                postData.Append("&");

                postData.Append("InstallationId=");
                postData.Append(Uri.EscapeDataString(InstallationID ?? string.Empty));

                string encodedPostData = postData.ToString();

                byte[] encodedPostByteArray = Encoding.UTF8.GetBytes(encodedPostData);

                // The length is the UTF-8 byte count, not the character count, so a name
                // containing "é" adds two bytes for that letter.
                webRequest.ContentLength = encodedPostByteArray.Length;

                using (Stream requestStream = webRequest.GetRequestStream())
                {
                    requestStream.Write(encodedPostByteArray, 0, encodedPostByteArray.Length);
                }

                using (HttpWebResponse response = webRequest.GetResponse() as HttpWebResponse)
                {
                    string responseText = new StreamReader(response.GetResponseStream()).ReadToEnd();

                    dynamic s_JSonObject = JsonConvert.DeserializeObject(responseText);

                    // Formatting the parsed token gives its JSON text form, so Response holds
                    // re-serialized JSON rather than the raw body; a body that is not valid JSON
                    // throws and is not caught here.
                    var JSonStringResponse = string.Format("{0}", s_JSonObject);
                    Result.Response = JSonStringResponse;
                    Result.Success = true;
                }
            }
            catch (WebException webEx)
            {
                string respErrorMessage = "";

                // A response exists for HTTP error statuses; transport failures such as an
                // unreachable host leave it null.
                if (webEx.Response != null)
                {
                    try
                    {
                        var response = webEx.Response;

                        // The body is read and parsed, which can throw; the error text returned
                        // comes only from the status code below.
                        string responseText = new StreamReader(response.GetResponseStream()).ReadToEnd();

                        dynamic s_JSonObject = JsonConvert.DeserializeObject(responseText);

                        var JSonStringResponse = string.Format("{0}", s_JSonObject);

                        if (webEx.Response is HttpWebResponse statusResponse)
                        {
                            switch (statusResponse.StatusCode)
                            {
                                case HttpStatusCode.Unauthorized:
                                    respErrorMessage = "Access denied";
                                    break;

                                case HttpStatusCode.Forbidden:
                                    respErrorMessage = "Resource forbidden";
                                    break;

                                case HttpStatusCode.InternalServerError:
                                    respErrorMessage = "Internal server error";
                                    break;

                                case HttpStatusCode.NotFound:
                                    respErrorMessage = "Resource not found";
                                    break;

                                case HttpStatusCode.RequestTimeout:
                                    respErrorMessage = "Timed-out";
                                    break;

                                case HttpStatusCode.ServiceUnavailable:
                                    respErrorMessage = "Service unavailable";
                                    break;

                                case HttpStatusCode.Conflict:
                                    respErrorMessage = "Conflict";
                                    break;
                            }
                        }

                        // A status code not listed above leaves the message empty while still
                        // reporting failure.
                        Result.Response = respErrorMessage;
                        Result.Success = false;
                    }
                    catch (Exception)
                    {
                        // Reached when reading or parsing the error body throws.
                        respErrorMessage = "Error descoded";

                        Result.Response = respErrorMessage;
                        Result.Success = false;
                    }
                }
                else
                {
                    // No HTTP response was received at all.
                    respErrorMessage = "No response";

                    Result.Response = respErrorMessage;
                    Result.Success = false;
                }
            }

            return Result;
        }

        /// <summary>
        /// Get all Products
        /// </summary>
        public static IList<Product> GetProducts()
        {
            // Returns an empty or partial list instead of throwing, so callers cannot tell a
            // failure from an empty catalogue.
            var Result = new List<Product>();            

            try
            {
                var webRequest = WebRequest.Create(new Uri(string.Concat(ObnotecStoreServiceUri, "<PRODUCTS_PATH>"))) as HttpWebRequest;

                webRequest.Method = "GET";
                // No Authorization header is added, unlike Activate.
                webRequest.Credentials = null;

                using (HttpWebResponse response = webRequest.GetResponse() as HttpWebResponse)
                {
                    string responseText = new StreamReader(response.GetResponseStream()).ReadToEnd();

                    dynamic s_JSonObject = JsonConvert.DeserializeObject(responseText);

                    // Two levels of enumeration: each top-level element is itself enumerated, and
                    // every inner item is decoded as one product.
                    foreach (var product in s_JSonObject)
                    {
                        foreach (var d in product)
                        {
                            Product decodedProduct = DecodeProductFromJSon(d);

                            Result.Add( decodedProduct );
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // If decoding throws partway through, the products added before the failure are still
            // returned.
            return Result;
        }


        /// <summary>
        /// Decode a product from the Json object
        /// </summary>        
        public static Product DecodeProductFromJSon(dynamic _JSonObject)
        {
            // Maps one JSON product to a Product; a missing field makes the dynamic call throw,
            // and the exception reaches the caller.
            dynamic s_JSonObject = _JSonObject;

            Product createdProduct = new Product();

            createdProduct.Id = s_JSonObject.id;

            string TitleValue = s_JSonObject.title.ToString();

            createdProduct.Title = TitleValue;

            string DescriptionFRValue = s_JSonObject.descriptionfr.ToString();

            createdProduct.DescriptionFR = DescriptionFRValue;

            string CommitmentIdValue = s_JSonObject.commitment_id.ToString();

            // The value is converted through its string form, so both 42 and "42" give 42, while
            // non-numeric text throws a FormatException.
            createdProduct.Commitment_id = Convert.ToInt64(CommitmentIdValue);

            string ProjectIdValue = s_JSonObject.project_id.ToString();

            createdProduct.Project_id = Convert.ToInt64(ProjectIdValue);

            string DescriptionENValue = s_JSonObject.descriptionEN.ToString();

            createdProduct.DescriptionEN = DescriptionENValue;

            // Any non-zero value marks the product as blocked.
            createdProduct.Bloked = s_JSonObject.bloked != 0;

            dynamic s_ReleasesJSonObject = s_JSonObject.releases;
            // Each release is decoded in JSON order and appended to Versions.
            foreach (var r_Release in s_ReleasesJSonObject)
            {
                createdProduct.Versions.Add( DecodeReleaseFromJSon(r_Release) );
            }

            return createdProduct;
        }

        /// <summary>
        /// Decode a release from the Json object
        /// </summary>        
        public static Release DecodeReleaseFromJSon(dynamic _JSonObject)
        {
            // Mirrors DecodeProductFromJSon for one release, using the same string-then-Convert
            // pattern for the id fields.
            dynamic s_JSonObject = _JSonObject;

            Release createdRelease = new Release();

            createdRelease.Id = s_JSonObject.id;

            string VersionValue = s_JSonObject.version.ToString();

            createdRelease.Version = VersionValue;

            string DateValue = s_JSonObject.date.ToString();

            createdRelease.Date = DateValue;

            string CommitmentIdValue = s_JSonObject.commitment_id.ToString();

            createdRelease.Commitment_id = Convert.ToInt64(CommitmentIdValue);

            string ProjectIdValue = s_JSonObject.project_id.ToString();

            createdRelease.Project_id = Convert.ToInt64(ProjectIdValue);

            // Assigned straight from the dynamic value, relying on a runtime conversion to the
            // property type rather than on Convert.
            createdRelease.Zip_path = s_JSonObject.zip_path;

            createdRelease.Product_id = s_JSonObject.product_id;

            string DescriptionENValue = s_JSonObject.descriptionEN.ToString();

            createdRelease.DescriptionEN = DescriptionENValue;

            // As for products, any non-zero value marks the release as blocked.
            createdRelease.Bloked = s_JSonObject.bloked != 0;

            return createdRelease;
        }
    }
}
