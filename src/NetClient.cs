/*
 * Runs a line-based JSON protocol over one TCP socket. Connect opens the socket, creates a UTF-8
 * writer for Send, and starts a background thread that runs Receive. Receive turns each line into
 * an instance of the named protocol class and queues it, along with any errors, in a thread-safe
 * queue. Dispatch runs on the main thread, drains that queue and calls the handlers added by
 * Register, so handler code never runs on the reader thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using LitJson;

namespace st.net.NetBase
{
    /// <summary>
    /// The game's connection to its server: each message is one JSON line {"pt":"&lt;protocol class&gt;",
    /// "data":{...}}. Replies are read on a background thread and handed to the registered handlers
    /// by Dispatch on the main thread.
    /// </summary>
    public class NetClient
    {
        protected TcpClient client;
        protected StreamWriter writer;
        /// <summary>
        /// The only state shared with the reader thread; it holds protocol objects and Exceptions.
        /// </summary>
        protected readonly ConcurrentQueue<object> received = new ConcurrentQueue<object>();
        protected readonly Dictionary<Type, Action<object>> handlers = new Dictionary<Type, Action<object>>();

        static NetClient()
        {
            ConfigMng.RegisterImporters();
        }

        /// <summary>
        /// True once a writer exists. It stays true after the server hangs up, until Close is
        /// called.
        /// </summary>
        public bool IsConnected { get { return writer != null; } }

        public void Connect(string ip, int port)
        {
            try
            {
                client = new TcpClient();
                client.Connect(ip, port);
                // UTF8Encoding(false) writes no byte-order mark, so the first line starts with the
                // JSON itself; AutoFlush sends each line as soon as it is written.
                writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false));
                writer.AutoFlush = true;
                Thread thread = new Thread(Receive);
                thread.IsBackground = true;
                thread.Start(new StreamReader(client.GetStream(), Encoding.UTF8));
            }
            catch (SocketException e)
            {
                Debug.LogError("NetClient: can't connect to " + ip + ":" + port + ": " + e.Message);
                // Only SocketException is caught here; Close resets the fields so IsConnected
                // stays false.
                Close();
            }
        }

        public void Send(object pt)
        {
            if (writer == null)
            {
                Debug.LogError("NetClient: not connected, " + pt.GetType().Name + " not sent");
                return;
            }
            // For example, a pt_req_praise_c605 whose name is "a" goes out as
            // {"pt":"pt_req_praise_c605","data":{"name":"a"}}.
            writer.WriteLine("{\"pt\":\"" + pt.GetType().Name + "\",\"data\":" + JsonMapper.ToJson(pt) + "}");
        }

        /// <summary>
        /// Several handlers may take the same protocol class; they run in the order registered.
        /// </summary>
        public void Register<T>(Action<T> handler)
        {
            Action<object> call = pt => handler((T)pt);
            Action<object> old;
            // The delegates are combined, so a second handler for T is added after the first
            // rather than replacing it.
            handlers[typeof(T)] = handlers.TryGetValue(typeof(T), out old) ? old + call : call;
        }

        public void Dispatch()
        {
            object pt;
            // Drains everything queued so far, so one frame may run many handlers.
            while (received.TryDequeue(out pt))
            {
                Exception error = pt as Exception;
                if (error != null)
                {
                    Debug.LogError("NetClient: " + error.Message);
                    continue;
                }
                Action<object> handler;
                if (handlers.TryGetValue(pt.GetType(), out handler))
                {
                    handler(pt);
                }
                else
                {
                    Debug.LogWarning("NetClient: no handler for " + pt.GetType().Name);
                }
            }
        }

        public void Close()
        {
            if (client != null)
            {
                client.Close();
            }
            client = null;
            writer = null;
        }

        protected void Receive(object state)
        {
            StreamReader reader = (StreamReader)state;
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    JsonData msg = JsonMapper.ToObject(line);
                    string name = (string)msg["pt"];
                    // Looks the name up in the st.net.NetBase namespace. Type.GetType without an
                    // assembly name searches only the calling assembly and mscorlib.
                    Type type = Type.GetType("st.net.NetBase." + name);
                    if (type == null)
                    {
                        received.Enqueue(new Exception("unknown protocol " + name));
                        continue;
                    }
                    received.Enqueue(JsonMapper.ToObject(msg["data"].ToJson(), type));
                }
            }
            catch (Exception e)
            {
                // Once Close has set client to null, the exception from the closed stream is
                // dropped instead of reported.
                if (client != null)
                {
                    received.Enqueue(e);
                }
            }
        }
    }
}
