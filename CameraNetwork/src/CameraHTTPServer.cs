/*
 * Runs a small HTTP server on a background thread that answers GET requests with either a
 * '|'-separated list of camera URLs or a JPEG of a camera's current frame from a shared static
 * table. StartServer opens a listener on the port field, which must be set first, and starts
 * StartListen. StartListen serves one connection at a time and replies through SendHeader and
 * SendToBrowser. StopServer closes the listener and the current socket, then waits for the thread
 * to end.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
namespace CameraNetwork
{
public class CameraHTTPServer 
{
    /// <summary>
    /// Static and shared by all instances; SendToBrowser checks this socket's Connected state
    /// rather than its argument's.
    /// </summary>
    private static Socket mySocket;
    private TcpListener myListener = null;
    public int port = 0;
    public bool Running
    {
        get
        {
            if (th == null)
                return false;
            else
                return th.IsAlive;
        }
    }
    public void StartServer()
    {
        try
        {           
            myListener = new TcpListener(IPAddress.Any, this.port);
            myListener.Start();
            // Pumps UI messages until a previous thread still being aborted has finished, before
            // th is replaced.
            if (th != null)
                while (th.ThreadState == ThreadState.AbortRequested) 
                    Application.DoEvents(); 
            th = new System.Threading.Thread(StartListen);
            th.Start(); 
        }
        catch (Exception e)
        {
            throw e;
        }
    }
    public void StopServer()
    {
        if (myListener != null)
        {
            myListener.Stop();
            myListener = null;
        }
        if (mySocket != null)
        {
            try
            { 
                mySocket.Shutdown(SocketShutdown.Both);
                mySocket.Close();
                mySocket = null;
            }
            catch (Exception) { }
        }
        // Aborts only a thread reporting Running, then waits out any pending abort so th is not
        // cleared mid-shutdown.
        if (th != null)
        {
            if (th.ThreadState == ThreadState.Running)
                th.Abort();
            while (th.ThreadState == ThreadState.AbortRequested)
                Application.DoEvents();
            th = null;
        }
    }
    /// <summary>
    /// sStatusCode carries its leading space, e.g. "HTTP/1.1" plus " 200 OK" gives "HTTP/1.1 200
    /// OK"; the blank line after Content-Length ends the headers, so the body follows in a separate
    /// send.
    /// </summary>
    public void SendHeader(string sHttpVersion, string sMIMEHeader, int iTotBytes, string sStatusCode,ref Socket _socket)
    {
        String sBuffer = "";
        sBuffer = sBuffer + sHttpVersion + sStatusCode + "\r\n";
        sBuffer = sBuffer + "Server: cx1193719-b\r\n";
        sBuffer = sBuffer + "Content-Type: " + sMIMEHeader + "\r\n";
        sBuffer = sBuffer + "Accept-Ranges: bytes\r\n";
        sBuffer = sBuffer + "Content-Length: " + iTotBytes + "\r\n\r\n";
        Byte[] bSendData = Encoding.ASCII.GetBytes(sBuffer);
        SendToBrowser(bSendData, ref _socket);
    }
    public void SendToBrowser(String sData, ref Socket _socket)
    {
        SendToBrowser(Encoding.ASCII.GetBytes(sData),ref _socket);
    }
    /// <summary>
    /// If the shared socket is not connected, the data is dropped without an error.
    /// </summary>
    public void SendToBrowser(Byte[] bSendData, ref Socket _socket)
    {
        try
        {
            if (mySocket.Connected)
            {
                if (_socket.Send(bSendData, bSendData.Length, SocketFlags.None) == -1)
                    throw new Exception("Socket Error cannot Send Packet");
            }
        }
        catch (Exception e)
        {
            throw e;
        }

    }
    /// <summary>
    /// Maps a camera key string to its latest Bitmap.
    /// </summary>
    public static Hashtable CurrentFrames = new Hashtable();
    public bool ThumbnailCallback()
    {
        return false;
    } 
    public void StartListen()
    {
        while (Running)
        {
            try
            {
                mySocket = myListener.AcceptSocket();
                if (!mySocket.Connected) continue; 
                try
                {
                    Byte[] bReceive = new Byte[1024];
                    mySocket.Receive(bReceive, bReceive.Length, SocketFlags.None);
                    string sBuffer = Encoding.ASCII.GetString(bReceive);
                    if (sBuffer.Substring(0, 3) != "GET")
                    {
                        throw new Exception("Only Get Method is supported.");
                    }
                    // Example: "GET /?c=2&x=1 HTTP/1.1" gives sHttpVersion "HTTP/1.1", sRequest
                    // "GET /?c=2&x=1" and location "2" after the cut at '&'; with no '=', IndexOf
                    // gives -1, so location is the whole request.
                    int iStartPos = sBuffer.IndexOf("HTTP", 1);
                    string sHttpVersion = sBuffer.Substring(iStartPos, 8);
                    string sRequest = sBuffer.Substring(0, iStartPos - 1);
                    iStartPos = sRequest.IndexOf("=")+1;
                    string location = sRequest.Substring(iStartPos);
                    if (location.IndexOf("&") != -1) location = location.Substring(0, location.IndexOf("&"));
                    // Key "l" returns one URL per row of the Cameras table, built from its first
                    // column.
                    if (location == "l") //send thumbnail list
                    {
                        string s = "";
                        foreach(DataRow row in Properties.Settings.Default.Cameras.Rows)
                        {
                            s = s + "http://" + MainForm.IPAddress + ":" + Properties.Settings.Default.Port + "/?c=" + row[0].ToString() + "|";
                        } 
                        s = s.Trim('|');
                        // The string length equals the ASCII byte count sent.
                        SendHeader(sHttpVersion, "", s.Length, " 200 OK", ref mySocket);
                        SendToBrowser(s, ref mySocket);
                    }
                    else
                    {
                        
                        // Encodes the frame to JPEG in memory so its length is known before the
                        // header is sent.
                        MemoryStream memstream = new MemoryStream();
                        ((Bitmap)(CurrentFrames[location])).Save(memstream, System.Drawing.Imaging.ImageFormat.Jpeg);
                        byte[] s = new byte[memstream.Length];
                        memstream.Position = 0;
                        memstream.Read(s, 0, (int)memstream.Length);
                        SendHeader(sHttpVersion, "image/jpeg", (int)memstream.Length, " 200 OK", ref mySocket);
                        SendToBrowser(s, ref mySocket);
                    }
                }
                catch (SocketException e)
                {
                    MainForm.LogExceptionToFile(e);
                }
                finally
                {
                    mySocket.Close();
                    mySocket = null;
                }
            }
            catch (Exception e)
            {
                MainForm.LogExceptionToFile(e);
            }
        }
    }
    private Thread th;
}
}
