using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Cache;
using System.Net.Sockets;
using Interop;


namespace App.Pages{
	internal sealed partial class WebRequestHandler {
		internal static Resource LogSource=EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(ResponseHelpers.drawable),null,422490930,3),786,'̓');
		internal HttpWebRequest Request;
		internal WebResponse Response;
		bool closed;
		public ILengthSource CachedResult;
		public bool IsCompleted;
		internal void Reset(){
		}
		public void Authenticate(AdapterScanner.InterfaceCategory b,bool d){
		}
		internal long GetContentLength(){
			return SocketHelpers.GetContentLength<WebResponse>(Response,'ğ','Ą');
		}
		internal void SetTimeout(int b){
		}
		internal void SetAllowAutoRedirect(bool b){
		}
		internal Resource GetHeader(string b){
			return (Resource)ItemViewer.ItemComparer.GetResponseHeaders<WebResponse>(Response,17,']')[b];
		}
		internal void SetUserAgent(string b){
			InterfaceHolder.SetRequestMethod<string,WebRequest>(Request,b,'\u008F',157);
		}
		internal void SetPipelined(bool b){
		}
		internal WebRequestHandler(string b){
			Request=(HttpWebRequest)NativeBridge.CreateWebRequest<string>(b,'Ă',375);
		}
		internal HeaderDictionary<Resource,List<Resource>> ParseHeaders(){
			var b=new HeaderDictionary<Resource,List<Resource>>();
			string[] d=Helpers.GetKeys<NameValueCollection>(ItemViewer.ItemComparer.GetResponseHeaders<WebResponse>(Response,845,'́'),'\u0096',218);
			string h;
			List<Resource> k;
			for(int e=0;e<d.Length;e+=1){
				Resource g=EndpointParser.ConvertFromString<string>(d[e],423,'Ƕ');
				h=MiscUtilities.LookupValue<string,NameValueCollection>(ItemViewer.ItemComparer.GetResponseHeaders<WebResponse>(Response,184,'ô'),StringHelper.ToText<Resource>(g,149,'Ö'),471,393);
				k=new List<Resource>();
				k.Add((Resource)h);
				((ClientTable<Resource,List<Resource>>)b).Set(g,k);
			}
			return b;
		}
		public void Close(){
			lock(this){
				if(CachedResult!=null){
					try{
						DnsHelper.FlushResource<ILengthSource>(CachedResult,810,797);
					}
					catch(Exception b){
						ItemViewer.LinkItems<Resource,Resource>(LogSource,EndpointParser.ConvertFromString<string>(StartupForm.ConcatText<object,object>(StringTable.DecodeString(typeof(DnsHelper),null,422490957,8),b,585,582),724,'ʅ'),65,68);
					}
				}
				else if(Response!=null){
					try{
						NativeBridge2.CloseResponse<WebResponse>(Response,'Ĉ',376);
					}
					catch(Exception d){
						ItemViewer.LinkItems<Resource,Resource>(LogSource,EndpointParser.ConvertFromString<string>(StartupForm.ConcatText<object,object>(StringTable.DecodeString(typeof(SessionHandler),null,422490979,6),d,724,731),491,'ƺ'),692,689);
					}
				}
				else if(Request!=null){
					try{
						Request.Abort();
					}
					catch(Exception e){
						Logger.Write(LogSource,(Resource)string.Concat(StringDecoder2.DecodeString(1479466858,2,typeof(LedgerWriter.ActionCache)),e));
					}
				}
			}
		}
		internal Resource GetResponseUri(){
			Resource b=null;
			if(Response!=null&&Response.ResponseUri!=null)
				b=(Resource)Response.ResponseUri.ToString();
			return b;
		}
		internal void CloseResponse(){
			lock(this){
				if(Response!=null){
					try{
						NativeBridge2.CloseResponse<WebResponse>(Response,'ǲ',386);
					}
					catch(Exception b){
						Logger.Write(LogSource,EndpointParser.ConvertFromString<string>(StartupForm.ConcatText<object,object>(StringTable.DecodeString(typeof(StringDecoder2),null,422490980,1),b,412,403),0,'Q'));
					}
				}
			}
		}
		internal AdapterScanner.InterfaceBinding GetClientCertificate(){
			return null;
		}
		static IPEndPoint BindLocalEndPoint(ServicePoint b,IPEndPoint d,int e){
			return RemoteConnection.GetAddressFamily<EndPoint>(d,728,'ˮ')==AddressFamily.InterNetwork?new IPEndPoint(NetworkUtils.ParseAddress<string>(StringDecoder3.DecodeString(817424645,6,typeof(FileBrowserWindow.HandlerCache),15L),122,'\u0006'),0):null;
		}
		public void SetConnectionGroupName(){
			PageHelpers.ApplyRequestHeaders<HttpWebRequest,string>(Request,StringDecoder2.DecodeString(1479466763,2,typeof(SessionGateway)),956,972);
		}
		public IChannel GetResponseStream2(){
			if(Response==null)
				throw new Exception(StringTables.DecodeString(4,59370405,'µ',10));
			return new IChannel(DnsHelper.FetchResponse<WebRequest>(Request,275,'ċ').GetResponseStream());
		}
		public string GetStatusDescription(){
			return ((HttpWebResponse)DnsHelper.FetchResponse<WebRequest>(Request,767,'˧')).StatusDescription;
		}
		public void SetReadWriteTimeout(int b){
			ResourceLocator.ApplyTimeout<HttpWebRequest>(Request,b,'Ȱ','ə');
		}
		public void SetMaxRedirects(int b){
			NotebookHost.SetRequestTimeout<WebRequest>(Request,b,9,97);
		}
		public int GetStatusCode(){
			return(int)((HttpWebResponse)DnsHelper.FetchResponse<WebRequest>(Request,5,'\u001D')).StatusCode;
		}
		public void SetNoCache(bool b){
			var d=new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
			Latches.RequestOps.SetCachePolicy<WebRequest,RequestCachePolicy>(Request,d,304,321);
			DataLoadException.GetRequestHeaders<WebRequest>(Request,448,'Ǽ').Add(HttpRequestHeader.CacheControl,StringDecoder3.DecodeString(817424742,0,typeof(SettingsPage.SettingChangeHandler),15L));
		}
		public void SetHeader(string b,string d){
			if(!Utility.IsHeaderRestricted<string>(b,632,632))
				((NameValueCollection)Request.Headers)[b]=d;
			else if(WidgetInitializer.TextMatches<string,string>(b,StringTables.DecodeString(8,59370425,'¼',3),301,314)){
				char[] e=new char[]{'='};
				char[] g=new char[]{'-'};
				long h=ResponseHelpers.ComputeLength<Resource>(EndpointParser.ConvertFromString<string>(Latches.RequestOps.Split<string>(Latches.RequestOps.Split<string>(d,e,2,519,'ȅ')[1],g,2,961,'σ')[0],498,'ƣ'),552,'Ȫ');
				Worker.AppendRange<HttpWebRequest>(Request,h,'ȑ','ȣ');
			}
			else if(WidgetInitializer.TextMatches<string,string>(b,StringTables.DecodeString(8,59370417,'X',8),232,255)){
				if(WidgetInitializer.TextMatches<string,string>(d,StringHelper.DecodeCachedString(b,'\u0099',649111037,8),361,382))
					Request.KeepAlive=true;
				else if(d.Equals(NativeBridge.DecodeString(5,1286139237,null)))
					Request.KeepAlive=false;
			}
		}
		public ILengthSource GetResult(){
			if(Response==null)
				throw new Exception(StringTables.DecodeString(2,59370403,'2',14));
			if(CachedResult==null){
				CachedResult=new ILengthSource(StartupForm.OpenResponseStream<WebResponse>(DnsHelper.FetchResponse<WebRequest>(Request,510,'Ǧ'),'Ν','\u038B'));
				CachedResult.IsActive=true;
			}
			return CachedResult;
		}
		public ILengthSource GetResultValue(){
			return GetResult();
		}
		public void SetAllowWriteStreamBuffering(bool b){
			ImageHelpers.SetAutoRedirect<HttpWebRequest>(Request,b,'ľ',362);
		}
		internal static long GetRequestContentLength(WebRequest b){
			return InterfaceHolder.GetContentLength<WebRequest>(b,'Ε',998);
		}
		public void Flush(){
		}
		public void Cancel(){
		}
		internal void AddHeader(Resource b,Resource d){
			if(MiscUtilities.ConvertToBool(SocketHelpers.Query<object,Resource>(b,StringTable.DecodeString(typeof(RawSocketHttpClient.RequestBodyContent),null,422490882,5),614,591),'ʎ',646))
				PageHelpers.ApplyRequestHeaders<HttpWebRequest,string>(Request,StringHelper.ToText<Resource>(d,854,'̕'),93,44);
			else
				((NameValueCollection)Request.Headers)[(string)b]=(string)d;
		}
	}
}
