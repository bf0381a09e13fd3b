/*
 * Sends requests to a REST service at baseUrl plus "REST/module/section" and turns the JSON reply
 * into a caller-chosen type with DataContractJsonSerializer. Execute builds the URL through
 * CreateUrl, sets headers, and writes form-style body parameters and/or a raw stream into the
 * request body. It then buffers the reply so that the raw text can go into the exception if
 * parsing fails. A WebException is retried right away, with no delay, up to MaxRetry times.
 * LastExecutedUrl is overwritten on every attempt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web;

namespace JalleNia.Mobile.SharedCode.Rest
{
	public class RestClient
	{
		private readonly string baseUrl;
		/// <summary>
		/// Counts retries, not attempts: retryCount goes 0, 1, 2, 3 over four failing attempts, and
		/// the check 3 &lt; 3 on the fourth is what rethrows.
		/// </summary>
		private const int MaxRetry = 3;
		/// <summary>
		/// Optional hook. When it is null, nothing is logged.
		/// </summary>
		public Action<string> logger;

		public RestClient( string baseUrl )
		{
			this.baseUrl = baseUrl;
		}

		public string LastExecutedUrl { get; private set; }

		public T Execute<T>( string module, string section,
							 IDictionary<string, object> urlParameters = null,
							 IDictionary<string, object> bodyParameters = null, IDictionary<string, string> httpHeaders = null,
							 Stream streamedData = null, string method = "GET" )
		{
			int retryCount = 0;

			while ( true )
			{
				// The request is rebuilt on every attempt because an HttpWebRequest cannot be sent
				// twice; a seekable streamed body is sent again from its start.
				string url = CreateUrl( module, section, urlParameters );

				var rqst = (HttpWebRequest)WebRequest.Create( url );

				string bodyParametersString = string.Empty;
				int writtenBytes = 0;

				rqst.Method = method;
				rqst.Accept = "*/*";
				rqst.Headers[HttpRequestHeader.CacheControl] = "no-cache";
				rqst.Headers[HttpRequestHeader.AcceptEncoding] = "gzip,deflate";

				if ( httpHeaders != null )
				{
					SetHttpHeader( rqst, httpHeaders );
				}

				if ( bodyParameters != null && bodyParameters.Count > 0 )
				{
					// append body parameters to the body of the streamed request
					bodyParametersString = SetPostParameters( rqst, bodyParameters );
				}

				if ( null != streamedData )
				{
					// write data to the stream
					if ( streamedData.CanSeek )
					{
						streamedData.Position = 0;
					}
					writtenBytes = WriteStreamedData( rqst, streamedData );
				}

				// The body part appears whenever bodyParameters is non-null, even if it was empty
				// and nothing was written. The byte count appears only when at least one byte was
				// streamed.
				LastExecutedUrl = string.Format( "{0}. {1} {2}", url, bodyParameters != null ? string.Format( "Body Parameters: {0}", bodyParametersString) : string.Empty, writtenBytes != 0 ? string.Format("Written {0} bytes to the request", writtenBytes) : string.Empty );
				if (logger != null)
					logger(string.Format("Executing {0} service call: {1}", method, LastExecutedUrl));

				try
				{
					using ( var httpResponse = rqst.GetResponse() as HttpWebResponse )
					{
						// A reply that is not 200, such as 204, throws HttpException. Only
						// WebException is caught below, so this case is not retried.
						if ( httpResponse.StatusCode != HttpStatusCode.OK )
						{
							throw new HttpException( string.Format( "Server error (HTTP: {0}: {1}", httpResponse.StatusCode, httpResponse.StatusDescription ) );
						}

						string dataContractJsonString;
						DataContractJsonSerializer dataContractJsonSer = new DataContractJsonSerializer( typeof( T ) );
						// The reply is copied into memory so it can be read twice: once as text
						// for the error report and once by the serializer.
						MemoryStream memoryStream = new MemoryStream( );
						var responseStream = httpResponse.GetResponseStream( );
						try
						{
							responseStream.CopyTo( memoryStream );
						}
						finally
						{
							responseStream.Close( );
						}
						memoryStream.Position = 0;
						using ( var responseReader = new StreamReader( memoryStream ) )
						{
							dataContractJsonString = responseReader.ReadToEnd( );
							// ReadToEnd left the position at the end, so it is reset or ReadObject
							// would see no data.
							memoryStream.Position = 0;
							try
							{

								return (T)dataContractJsonSer.ReadObject( memoryStream );
							}
							catch ( Exception ex )
							{
								// Wraps any parse failure with the request description and the raw
								// reply text.
								throw new NorrimexInvalidJsonException( ex.Message, ex, LastExecutedUrl, dataContractJsonString );
							}
						}
					}
				}
				catch ( WebException ex )
				{
					bool doRetry = retryCount < MaxRetry;
					retryCount++;
					if (logger != null)
						logger(ex.Message);
					if ( ex.Response != null )
					{
						// Closing the error reply releases its connection before the next attempt.
						ex.Response.Close( );
					}
					if ( !doRetry )
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Copies the stream in 1024-byte chunks and returns the total. A 2500-byte stream is sent
		/// as 1024, 1024 and 452 bytes and returns 2500.
		/// </summary>
		private int WriteStreamedData( WebRequest request, Stream streamedData )
		{
			using ( var streamWriter = request.GetRequestStream( ) )
			{
				var buffer = new Byte[1024];
				int readbytes;
				int binaryBytes = 0;
				while ( ( readbytes = streamedData.Read( buffer, 0, buffer.Length ) ) > 0 )
				{
					streamWriter.Write( buffer, 0, readbytes );
					streamWriter.Flush( );

					binaryBytes += readbytes;
				}
				return binaryBytes;
			}
		}

		/// <summary>
		/// Writes the parameters URL-encoded as key=value pairs joined by '&amp;'. No Content-Type
		/// is set here, so callers pass one through httpHeaders. The returned text is used only for
		/// LastExecutedUrl.
		/// </summary>
		private static string SetPostParameters( WebRequest request, IDictionary<string, object> parameters )
		{
			using ( Stream postData = request.GetRequestStream( ) )
			using ( var postWriter = new StreamWriter( postData ) )
			{
				var postDataBuilder = new StringBuilder( );

				postDataBuilder = WriteParameters( postDataBuilder, parameters, true );

				var postDataString = postDataBuilder.ToString( );
				postWriter.Write( postDataString );
				postWriter.Flush( );
				postWriter.Close( );
				postData.Close( );

				return postDataString;
			}
		}

		private static void SetHttpHeader( WebRequest request, IDictionary<string, string> httpHeaders )
		{
			foreach ( KeyValuePair<string, string> kvp in httpHeaders )
			{
				// Content-Type is a restricted header that Headers.Add rejects on HttpWebRequest,
				// so it goes through the ContentType property. Both "Content-Type" and the enum
				// name "ContentType" are accepted.
				if ( kvp.Key == "Content-Type" || kvp.Key == HttpRequestHeader.ContentType.ToString( ) )
				{
					request.ContentType = kvp.Value;
				}
				else
				{
					request.Headers.Add( kvp.Key, kvp.Value );
				}
			}
		}

		private string CreateUrl( string module, string section, IDictionary<string, object> getParameters )
		{
			// baseUrl is appended as is, so it needs its own trailing '/'. For example, "api/"
			// with module "users" and section "list" gives "api/REST/users/list".
			var result = new StringBuilder( baseUrl );
			result.Append( "REST/" )
				  .Append( module )
				  .Append( '/' )
				  .Append( section );

			if ( getParameters != null && getParameters.Count > 0 )
			{
				result.Append( '?' );
				WriteParameters( result, getParameters );
			}
			return result.ToString( );
		}

		/// <summary>
		/// Appends key=value pairs to the given builder and returns that same builder. Keys are
		/// written unencoded.
		/// </summary>
		private static StringBuilder WriteParameters( StringBuilder result, IDictionary<string, object> getParameters, bool doUrlEncode = true )
		{
			var totalParamsCount = getParameters.Count;
			var iterator = 0;
			foreach ( var parameter in getParameters )
			{
				iterator++;
				if ( parameter.Value == null )
				{
					continue;
				}

				object valueOfParameter = parameter.Value;
				string parameterString;
				// Strings are encoded, also inside collections. Collections are written as "[x,y]",
				// so {ids=[1,2]} gives "ids=[1,2]".
				if ( valueOfParameter is string && doUrlEncode )
				{
					parameterString = HttpUtility.UrlEncode( (string)valueOfParameter );
				}
				else
				{
					Type paramType = valueOfParameter.GetType( );
					// Numbers, bools and other value types use ToString.
					if ( paramType.IsValueType )
					{
						parameterString = valueOfParameter.ToString( );
					}
					else if ( typeof( ICollection ).IsAssignableFrom( paramType ) )
					{
						// Whether elements are strings is taken from the first generic argument
						// when there is one. Otherwise, as with a string[], it is decided by the
						// first element.
						bool? arrayIsString = null;
						if ( paramType.IsGenericType )
						{
							var genericTypes = paramType.GetGenericArguments( );
							if ( genericTypes.Length > 0 )
							{
								arrayIsString = ( genericTypes[0] == typeof( string ) );
							}
						}

						var paramsArrays = (ICollection)valueOfParameter;
						var positionsStringBuilder = new StringBuilder( ).Append( '[' );
						int positionsSeen = 0;
						int positionsTotal = paramsArrays.Count;
						foreach ( var oneParam in paramsArrays )
						{
							positionsSeen++;
							if ( arrayIsString.HasValue == false )
							{
								arrayIsString = ( oneParam is string );
							}
							// Non-string elements go through Append(object), so they are written
							// with their ToString.
							positionsStringBuilder.Append( arrayIsString == true && doUrlEncode ? HttpUtility.UrlEncode( (string)oneParam ) : oneParam );
							if ( positionsSeen < positionsTotal )
							{
								positionsStringBuilder.Append( ',' );
							}
						}
						positionsStringBuilder.Append( ']' );
						parameterString = positionsStringBuilder.ToString( );
					}
					else
					{
						parameterString = valueOfParameter.ToString( );
					}
				}

				result.Append( parameter.Key )
					  .Append( '=' )
					  .Append( parameterString );

				if ( iterator < totalParamsCount )
				{
					result.Append( '&' );
				}
			}
			return result;
		}
	}
}
