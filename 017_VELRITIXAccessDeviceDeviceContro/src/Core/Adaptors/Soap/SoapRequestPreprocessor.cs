/*
 * Turns an incoming SOAP request stream, which may be a MIME multipart message with attachments,
 * into a stream holding the SOAP envelope, and records each part in MessageParts under its
 * Content-ID, or under "soap-xml" for the envelope. Input below 8 MiB is parsed in memory by
 * ExtractMultipartBoundary with the byte-array helpers. Larger input is spooled to a temp file and
 * split into part files by PreprocessToFile, SplitMultipartFile and clearPart. The two paths fill
 * MessageParts differently: in memory an attachment's value is its body bytes, while on the file
 * path it is the UTF-8 path of a ".clear" file holding the body. The resulting stream is then
 * passed through XmlCharacterHelper, and the temp folder, helper and logger are static state
 * shared by all instances.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    /// <summary>
    /// The only instance state is MessageParts, and nothing here clears it, so each call on the
    /// same instance adds to the entries from earlier calls or overwrites them.
    /// </summary>
    public sealed class SoapRequestPreprocessor
    {
        public SoapRequestPreprocessor()
        {
            this.MessageParts = new Dictionary<string, byte[]>();
        }

        /// <summary>
        /// Keys are the Content-ID with its angle brackets stripped, or "soap-xml" for the part
        /// whose Content-Type contains application/soap+xml. A repeated key overwrites the earlier
        /// value.
        /// </summary>
        public Dictionary<string, byte[]> MessageParts { get; private set; }
        /// <summary>
        /// PreprocessToFile fires this through the event manager, with this instance as sender and
        /// no arguments, once a large message has been fully written to its temp file.
        /// </summary>
        public const string FileStoreCompletedEvent = "FILE_STORE_COMPLETED_EVENT";

        /// <summary>
        /// Folder under the system temp path where PreprocessToFile and SplitMultipartFile create
        /// their message and part files. Paths inside it are joined with a literal backslash.
        /// </summary>
        private static readonly string _tempPath;
        private static readonly XmlCharacterHelper _xmlCharacterHelper;
        private static readonly ILogger<SoapRequestPreprocessor> _logger;

        /// <summary>
        /// Runs once, before the type is first used, and resolves the feature state through the IoC
        /// container, so that container must be configured first. An exception thrown here leaves
        /// the type unusable for the rest of the process.
        /// </summary>
        static SoapRequestPreprocessor()
        {
            var featureState = IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState();
            // The Mn feature set gets one DocBox subfolder and every other feature set gets the
            // other.
            var subFolder = featureState.FeatureSet == FeatureSet.Mn ? "NetGW\\DocBox" : "OBROVIK\\DocBox";
            _tempPath = Path.Combine(Path.GetTempPath(), subFolder);
            _xmlCharacterHelper = new XmlCharacterHelper();

            _logger = Logger.Create<SoapRequestPreprocessor>();
        }

        /// <summary>
        /// Returns the envelope stream and fills MessageParts as a side effect, so read
        /// MessageParts only after this call.
        /// </summary>
        public Stream PreprocessMultipartMessage(string methodName, Stream stream)
        {
            stream = PreprocessMessageStream(methodName, stream);

            // must be performed after Multipart file is extracted.
            stream = RemoveIllegalCharacters(stream);

            return stream;
        }

        /// <summary>
        /// Buffers the input in 2 KiB reads. Once 8 MiB (8388608 bytes) has accumulated, it hands
        /// the bytes read so far, plus the unread rest of the input stream, to PreprocessToFile;
        /// smaller input is parsed wholly in memory. For example, a 3 MiB request stays in memory
        /// and a 10 MiB one goes to disk.
        /// </summary>
        private Stream PreprocessMessageStream(string methodName, Stream stream)
        {
            var buffer = new byte[0];

            using (var ms = new MemoryStream())
            {
                var buff = new byte[2048];
                int totalLength = 0;
                int length;
                while ((length = stream.Read(buff, 0, buff.Length)) > 0)
                {
                    ms.Write(buff, 0, length);
                    totalLength += length;

                    // The check runs after each write, so the prefix handed to the file path is
                    // between 8 MiB and 8 MiB plus 2047 bytes long.
                    if (totalLength >= 8388608) //8MB
                    {
                        _logger.LogTrace("PreprocessMultipartMessage: PreprocessToFile...");
                        // The input is not rewound: PreprocessToFile writes this prefix first and
                        // then keeps reading from where this loop stopped.
                        return PreprocessToFile(stream, ms.ToArray());
                    }
                }
                buffer = ms.ToArray();
            }
            return ExtractMultipartBoundary(methodName, buffer);
        }

        /// <summary>
        /// Receives whatever preprocessing returned: the extracted envelope, or the whole message
        /// when no envelope part was found.
        /// </summary>
        private static Stream RemoveIllegalCharacters(Stream stream)
        {
            _logger.LogTrace("RemoveIllegalCharacters: Checking to illegal characters...");

            if (_xmlCharacterHelper.HasIllegalChars(stream))
            {
                _logger.LogTrace("RemoveIllegalCharacters: Removing illegal characters from XML document...");
                stream = _xmlCharacterHelper.RemoveIllegalChars(stream);
            }

            return stream;
        }

        /// <summary>
        /// Disk-backed path for large messages. It writes the whole message to a timestamped
        /// .message file, finds the boundary the same way ExtractMultipartBoundary does, splits the
        /// file into part files and turns each part into a .clear file via clearPart. It returns
        /// the soap-xml body as a MemoryStream, or the whole file copied into memory when no
        /// boundary is found. The .message file and the raw part files are deleted; the .clear
        /// files stay on disk, because attachment entries point at them.
        /// </summary>
        private Stream PreprocessToFile(Stream stream, byte[] buffer)
        {
            _logger.LogTrace("PreprocessToFile is started...");
            // The folder is created on every call if it does not exist.
            Directory.CreateDirectory(_tempPath);
            Stream postStream = null;
            var tempFilePath = _tempPath + "\\" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-ffffff") + ".message";
            _logger.LogTrace("PreprocessToFile tempFilePath =  {0}", tempFilePath);
            using (var fs = File.Create(tempFilePath, 65535))
            {
                using (var writer = new BinaryWriter(fs))
                {
                    // The prefix array, at least 8 MiB long, is written first and then reused as
                    // the read buffer for the rest of the input.
                    writer.Write(buffer);
                    int length;
                    while ((length = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        writer.Write(buffer, 0, length);
                    }
                }
            }
            _logger.LogTrace("PreprocessToFile: File is succesfully saved.");
            // Fired before any parsing, so listeners have already been notified even if the split
            // that follows throws.
            EventManagerFactory.GetEventManager().FireEvent(FileStoreCompletedEvent, this, null);

            // This read-only handle is shared by the boundary search, the splitter and the
            // no-boundary copy, and is disposed only after all of them have finished.
            var fileStream = new FileStream(tempFilePath, FileMode.Open, FileAccess.Read);

            var fileTextReader = new StreamReader(fileStream);
            string boundary = null;
            string line;
            // Takes the boundary parameter from the first line that contains a multipart
            // Content-Type header, splitting on ';' and then on '='. The outer break stops at that
            // first header even if it has no boundary. Example: "Content-Type: multipart/related;
            // boundary=uuid:abc" gives "uuid:abc".
            while ((line = fileTextReader.ReadLine()) != null)
            {
                if (line.Length != 0)
                {
                    if (line.Contains("Content-Type: multipart") || line.Contains("Content-Type:multipart"))
                    {
                        foreach (var candidate in line.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            var boundaryKeyPair = candidate.Trim().Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                            if (boundaryKeyPair.Length > 1 && boundaryKeyPair[0].Trim().Equals("boundary"))
                            {
                                boundary = boundaryKeyPair[1].Trim();
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            _logger.LogDebug("PreprocessToFile: Post processing of the stored file finished (well formatting is performed).");

            // get back to the beginning
            fileStream.Seek(0, SeekOrigin.Begin);

            // as a fallback try to get the boundary from second line
            // if second line begins with '--'
            if (boundary == null)
            {
                // The fallback accepts any line that starts with two dashes and takes the rest of
                // that line as the boundary.
                line = fileTextReader.ReadLine();
                if (line != null && line.StartsWith("--"))
                {
                    boundary = line.Substring(2);
                }
            }

            // get back to the beginning
            fileStream.Seek(0, SeekOrigin.Begin);

            if (boundary != null)
            {
                // SplitMultipartFile returns the part file paths in file order; the last path
                // holds whatever follows the final delimiter.
                _logger.LogTrace("PreprocessToFile: SplitMultipartFile is called.");

                // divide stored stream into multipart file parts which are stored into separate temp files
                var tempFiles = SplitMultipartFile(fileStream, boundary);

                _logger.LogTrace("PreprocessToFile: SplitMultipartFile execution is finished.");

                // iterate over temp parts and flush them as files into workspace tmp
                for (int i = 0; i < tempFiles.Count - 1; i++)
                {
                    // The loop stops one short of the end because the last temp part is only what
                    // follows the closing delimiter; that part is deleted separately below.
                    var fileInfo = new FileInfo(tempFiles[i]);
                    if (fileInfo.Exists && fileInfo.Length != 0)
                    {
                        // clearPart writes the body into a sibling .clear file and returns the
                        // Content-ID, "soap-xml" for the envelope, or null when the part has no
                        // Content-ID, in which case nothing is recorded.
                        var key = clearPart(fileInfo);
                        if (key != null)
                        {
                            // The envelope is loaded into memory, both as its MessageParts value
                            // and as the returned stream, and if several parts are envelopes the
                            // last one wins. An attachment is stored as the UTF-8 path of its
                            // .clear file, not as its content.
                            if (key.Equals("soap-xml"))
                            {
                                //stream message needs special handling
                                var fileInfoCleanMsg = new FileInfo(fileInfo.FullName + ".clear");
                                if (fileInfoCleanMsg.Exists)
                                {
                                    using (var fs = fileInfoCleanMsg.OpenRead())
                                    {
                                        var copyStream = CopyStream(fs);
                                        MessageParts[key] = copyStream.ToArray();
                                        copyStream.Seek(0, SeekOrigin.Begin);
                                        postStream = copyStream;
                                    }
                                }
                            }
                            else
                            {
                                //this is an attachment
                                MessageParts[key] = Encoding.UTF8.GetBytes(fileInfo.FullName + ".clear");
                            }
                        }

                        // The raw part file is not needed once its .clear copy exists. A failed
                        // delete is ignored so that one locked file does not abort the request.
                        try
                        {
                            fileInfo.Delete();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // nothing more to process, last temp part can be dropped
                try
                {
                    File.Delete(tempFiles[tempFiles.Count - 1]);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                //not multipart message, but we still need to preprocess stream
                fileStream.Seek(0, SeekOrigin.Begin);
                // With no boundary, the whole stored message is copied into memory and returned
                // unchanged, and this call adds nothing to MessageParts.
                postStream = CopyStream(fileStream);
            }

            // close file and delete it
            fileStream.Dispose();
            try
            {
                // A failure to delete the .message file is ignored.
                File.Delete(tempFilePath);
            }
            catch (Exception)
            {
            }

            // Null when a boundary was found but no part was recognised as the SOAP envelope.
            return postStream;
        }

        /// <summary>
        /// Copies the file byte by byte into numbered part files, starting a new file at each "--"
        /// plus boundary delimiter. The delimiter itself is dropped, while the line breaks around
        /// it stay in the neighbouring parts. A delimiter met while the current part is still empty
        /// does not start a new part, so a file that opens with a delimiter does not produce an
        /// empty first part.
        /// </summary>
        private static List<string> SplitMultipartFile(Stream fileStream, string boundary)
        {
            var tempFiles = new List<string>();
            // Each part name takes a fresh timestamp plus a .partN suffix, with N counting up from
            // 1.
            var fileName = _tempPath + "\\" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-ffffff") + ".part1";
            var partCounter = 2;

            var fileInfo = File.Create(fileName);
            tempFiles.Add(fileName);

            fileStream.Seek(0, SeekOrigin.Begin);
            while (fileStream.Position != fileStream.Length)
            {
                var read = fileStream.ReadByte();
                // isBoundary is only tried after a '-' has been read, and it looks for a second
                // '-' followed by the boundary text. When it fails it restores the position, and
                // the '-' is written to the part as ordinary data.
                if (read == '-' && isBoundary(fileStream, boundary))
                {
                    if (fileInfo.Length == 0)
                    {
                        // skip if this is the first boundary in the file
                        continue;
                    }

                    fileName = _tempPath + "\\" +
                               DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-ffffff") + ".part" + (partCounter++);
                    fileInfo.Dispose();
                    fileInfo = File.Create(fileName);
                    tempFiles.Add(fileName);
                }
                else
                {
                    fileInfo.WriteByte((byte)read);
                }
            }

            fileInfo.Dispose();
            return tempFiles;
        }

        /// <summary>
        /// Finds the part's Content-ID and whether an application/soap+xml Content-Type comes
        /// before it, then writes everything after the first "&lt;id&gt;" in the raw bytes into the
        /// file's path plus ".clear". Example: "Content-ID: &lt;att1@host&gt;" gives the key
        /// att1@host, and the .clear file starts right after "&lt;att1@host&gt;", so it includes
        /// the following line breaks and any later headers. When the id was written without angle
        /// brackets, the search for "&lt;id&gt;" may find nothing and the .clear file stays empty.
        /// </summary>
        private static string clearPart(FileInfo fileInfo)
        {
            string key = null;
            bool isSoapXMLMessage = false;

            using (var fs = fileInfo.Open(FileMode.Open))
            {
                var fileTextReader = new StreamReader(fs);
                // The .clear file is created, or truncated, before any Content-ID is known, so a
                // part without one still leaves an empty .clear file behind.
                using (var fileService = new FileInfo(fileInfo.FullName + ".clear").Open(FileMode.Create))
                {
                    string line;
                    while ((line = fileTextReader.ReadLine()) != null)
                    {
                        // Header names are matched only in the spellings listed, not
                        // case-insensitively.
                        if (line.StartsWith("content-") || line.StartsWith("Content-"))
                        {
                            if (line.StartsWith("content-id:") || line.StartsWith("Content-id:") || line.StartsWith("content-ID:") || line.StartsWith("Content-ID:"))
                            {
                                int end = line.IndexOf(">");
                                if (end > 0 && end > "content-id:".Length)
                                {
                                    // The id runs from just after the 11 characters of
                                    // "content-id:" up to and including the first '>'. When there
                                    // is no '>' after that point, the rest of the line is used.
                                    key = line.Substring("content-id:".Length, end - "content-id:".Length + 1).Trim();
                                }
                                else
                                {
                                    key = line.Substring("content-id:".Length).Trim();
                                }

                                if (key.StartsWith("<") && key.EndsWith(">"))
                                {
                                    key = key.Substring(1, key.Length - 2);
                                }
                            }
                            else if (line.StartsWith("content-type:") || line.StartsWith("Content-type:") || line.StartsWith("Content-Type:"))
                            {
                                if (line.Contains("application/soap+xml"))
                                {
                                    isSoapXMLMessage = true;
                                }
                            }
                        }

                        // Reading stops at the first Content-ID, so a Content-Type line after it
                        // is never seen and that part is not treated as the envelope.
                        if (key != null)
                        {
                            break;
                        }
                    }
                    if (key == null)
                    {
                        return null;
                    }

                    // The raw bytes are scanned directly on the file stream, not through the
                    // reader, starting again from the beginning.
                    fs.Seek(0, SeekOrigin.Begin);
                    bool afterHeader = false;
                    while (fs.Position != fs.Length)
                    {
                        var read = fs.ReadByte();
                        if (afterHeader)
                        {
                            fileService.WriteByte((byte)read);
                        }
                        else
                        {
                            if (read == '<' && isContentID(fs, key + ">"))
                            {
                                afterHeader = true;
                            }
                        }
                    }
                }
            }

            if (!isSoapXMLMessage)
            {
                return key;
            }
            else
            {
                return "soap-xml";
            }
        }

        /// <summary>
        /// Copies from the source's current position to its end through a 1 MiB buffer and returns
        /// the copy rewound to position 0. The source is neither rewound nor disposed.
        /// </summary>
        private static MemoryStream CopyStream(Stream data)
        {
            var memoryStream = new MemoryStream();
            var buffer = new byte[1048576]; //1024 * 1024
            int length;
            while ((length = data.Read(buffer, 0, buffer.Length)) > 0)
            {
                memoryStream.Write(buffer, 0, length);
            }
            memoryStream.Seek(0, SeekOrigin.Begin);
            return memoryStream;
        }

        /// <summary>
        /// Called after one '-' has been consumed. On a match the position is left after the
        /// boundary text, so the caller never writes the delimiter; on a mismatch or a short read
        /// the position is restored. The comparison decodes the bytes as ASCII and is
        /// case-sensitive.
        /// </summary>
        private static bool isBoundary(Stream stream, string boundary)
        {
            long pos = stream.Position;
            if (stream.ReadByte() != '-')
            {
                stream.Position = pos;
                return false;
            }
            var bytes = new byte[boundary.Length];
            if (stream.Read(bytes, 0, bytes.Length) != bytes.Length)
            {
                stream.Position = pos;
                return false;
            }
            if (!Encoding.ASCII.GetString(bytes).Equals(boundary))
            {
                stream.Position = pos;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Works like isBoundary without the second-dash check: called after '&lt;' has been read,
        /// it compares the next bytes with contentID and moves past them only on a match.
        /// </summary>
        private static bool isContentID(Stream stream, string contentID)
        {
            long pos = stream.Position;
            var bytes = new byte[contentID.Length];
            if (stream.Read(bytes, 0, bytes.Length) != bytes.Length)
            {
                stream.Position = pos;
                return false;
            }
            if (!Encoding.ASCII.GetString(bytes).Equals(contentID))
            {
                stream.Position = pos;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Extract Multipart boundary from response message and depending on the type of the request store request stream into the MessageParts list.
        /// </summary>
        /// <param name="rawData">Source of response message.</param>
        /// <returns>returns optimized stream if the method is protected.</returns>
        private Stream ExtractMultipartBoundary(string methodName, byte[] rawData)
        {
            // ret stays null until a part whose Content-Type contains application/soap+xml is
            // found. ismime records that outcome, and without it the whole raw message is
            // returned.
            Stream ret = null;
            // for Protected Methods Response contains soap-xml content-type. Find it to be sure that we are have deal with protected method
            bool ismime = false;

            byte[] boundary = null;

            // Lines are split on Environment.NewLine, so CR LF ends a line on Windows and LF alone
            // does elsewhere.
            var lines = SplitByteArray(rawData, Encoding.ASCII.GetBytes(Environment.NewLine));
            foreach (var line in lines)
            {
                if (line != null && line.Length != 0)
                {
                    // Uses the same header search as PreprocessToFile. TrimByteArray keeps only
                    // the first run of non-whitespace bytes, so the boundary value ends at the
                    // first space or tab.
                    if (ContainsByteArray(line, Encoding.ASCII.GetBytes("Content-Type: multipart")) || ContainsByteArray(line, Encoding.ASCII.GetBytes("Content-Type:multipart")))
                    {
                        foreach (var candidate in SplitByteArray(line, Encoding.ASCII.GetBytes(";")))
                        {
                            var boundaryKeyPair = SplitByteArray(TrimByteArray(candidate), Encoding.ASCII.GetBytes("="));

                            if (boundaryKeyPair.Count > 1 && EqualsByteArray(TrimByteArray(boundaryKeyPair[0]), Encoding.ASCII.GetBytes("boundary")))
                            {
                                boundary = TrimByteArray(boundaryKeyPair[1]);
                                break;
                            }
                        }
                        break;
                    }
                }
            }

            // as a fallback try to get the boundary from second line
            // if second line begins with '--'
            if (boundary == null && StartsWithByteArray(rawData, Encoding.ASCII.GetBytes("--")))
            {
                // Applies only when the raw bytes begin with "--"; the first line minus those two
                // dashes is then taken as the boundary.
                boundary = SubstringByteArray(lines[0], 2);
            }

            // if we have boundary, process multipart
            if (boundary != null)
            {
                // divide stored stream into multipart file parts which are stored into separate memory chunks
                var parts = SplitByteArray(rawData, ConcatenateByteArray(Encoding.ASCII.GetBytes("--"), boundary));

                // iterate over byte chunks and fill includes dictionary
                for (int i = 0; i < parts.Count - 1; i++)
                {
                    // Splitting on "--" plus the boundary puts the text before the first delimiter
                    // at index 0 (empty when the message starts with it). The last element is what
                    // follows the final delimiter, which the loop skips.
                    var part = parts[i];
                    if (part.Length != 0)
                    {
                        // Each part is scanned line by line. A Content-ID line gives key and
                        // value, and every Content-Type line resets isSOAPEnvelope from its own
                        // text, so the last one decides. Every other non-blank line is appended to
                        // content2.
                        var partLines = SplitByteArray(part, Encoding.ASCII.GetBytes(Environment.NewLine));
                        byte[] content = new byte[0];
                        byte[] content2 = new byte[0];
                        byte[] key = null;
                        byte[] value = null;
                        bool isSOAPEnvelope = false;
                        foreach (var partLine in partLines)
                        {
                            if (partLine.Length != 0)
                            {
                                if (StartsWithByteArray(partLine, Encoding.ASCII.GetBytes("content-")) || StartsWithByteArray(partLine, Encoding.ASCII.GetBytes("Content-")))
                                {
                                    if (StartsWithByteArray(partLine, Encoding.ASCII.GetBytes("content-id:")) || StartsWithByteArray(partLine, Encoding.ASCII.GetBytes("Content-id:")) || StartsWithByteArray(partLine, Encoding.ASCII.GetBytes("content-ID:")) || StartsWithByteArray(partLine, Encoding.ASCII.GetBytes("Content-ID:")))
                                    {
                                        // end is the index of the first '>' anywhere in the line;
                                        // any text after it on the same line is appended to
                                        // content.
                                        int end = Array.IndexOf(partLine, Encoding.ASCII.GetBytes(">")[0]);
                                        if (end > 0 && end > "content-id:".Length)
                                        {
                                            key = TrimByteArray(SubstringByteArray(partLine,
                                                "content-id:".Length,
                                                end - "content-id:".Length + 1));
                                        }
                                        else
                                        {
                                            key = TrimByteArray(SubstringByteArray(partLine,
                                                "content-id:".Length));
                                        }

                                        if (StartsWithByteArray(key, Encoding.ASCII.GetBytes("<")) &&
                                            EndsWithByteArray(key, Encoding.ASCII.GetBytes(">")))
                                        {
                                            // value keeps the id exactly as written, brackets
                                            // included, so the body can be located below by
                                            // searching the raw part for it. Example: "<env@x>"
                                            // gives value "<env@x>" and key "env@x".
                                            value = key;
                                            key = SubstringByteArray(key, 1, key.Length - 2);
                                        }
                                        else
                                        {
                                            value = key;
                                        }

                                        if (end < partLine.Length - 1)
                                        {
                                            content = ConcatenateByteArray(
                                                content,
                                                ConcatenateByteArray(
                                                    SubstringByteArray(partLine, end + 1),
                                                    Encoding.ASCII.GetBytes(Environment.NewLine)));
                                        }
                                    }
                                    else if (StartsWithByteArray(partLine, Encoding.ASCII.GetBytes("content-type:")) ||
                                             StartsWithByteArray(partLine, Encoding.ASCII.GetBytes("Content-type:")) ||
                                             StartsWithByteArray(partLine, Encoding.ASCII.GetBytes("Content-Type:")))
                                    {
                                        isSOAPEnvelope = ContainsByteArray(partLine, Encoding.ASCII.GetBytes("application/soap+xml"));
                                    }
                                }
                                else if (TrimByteArray(partLine).Length != 0)
                                {
                                    // content2 is the body with blank lines dropped and every line
                                    // ended again with Environment.NewLine; for the envelope it
                                    // becomes the returned stream.
                                    content2 = ConcatenateByteArray(
                                        content2,
                                        ConcatenateByteArray(partLine, Encoding.ASCII.GetBytes(Environment.NewLine)));
                                }
                            }
                        }
                        if (value != null)
                        {
                            // The body is taken as every byte after the first occurrence of value
                            // in the raw part, replacing what the header scan put into content. A
                            // leading CR LF CR LF, the blank line that ends the headers when the
                            // id is the last header, is removed. If value is not found, content
                            // keeps only the text that followed '>' on the Content-ID line.
                            int index = -1;
                            for (int j = 0; j < part.Length; j++)
                            {
                                if (part[j] == value[0])
                                {
                                    bool found = true;
                                    for (int k = 0; k < value.Length && (j + k) < part.Length; k++)
                                    {
                                        if (part[j + k] != value[k])
                                        {
                                            found = false;
                                            break;
                                        }
                                    }
                                    if (found)
                                    {
                                        index = j + value.Length;
                                        break;
                                    }
                                }
                            }

                            if (index >= 0)
                            {
                                content = new byte[part.Length - index];
                                Array.ConstrainedCopy(part, index, content, 0, content.Length);

                                if (StartsWithByteArray(content, new byte[] { 13, 10, 13, 10 }))
                                {
                                    content = SubstringByteArray(content, 4);
                                }
                            }
                        }

                        if (isSOAPEnvelope)
                        {
                            // For the envelope, the returned stream is content2 while
                            // MessageParts["soap-xml"] gets content, the raw body bytes. The two
                            // can differ in blank lines and line endings.
                            ret = new MemoryStream(content2);
                            ismime = true;
                        }

                        // if we have key, store content into dictionary
                        if (key != null || isSOAPEnvelope)
                        {
                            var newKey = (isSOAPEnvelope ? "soap-xml" : Encoding.ASCII.GetString(key));
                            // Drops as many trailing bytes as Environment.NewLine has, which
                            // removes the line break before the next delimiter. On Windows, for
                            // example, a body "<a/>" followed by CR LF is stored as "<a/>".
                            byte[] contentNew = SubstringByteArray(content, 0, content.Length - Environment.NewLine.Length);
                            MessageParts[newKey] = contentNew;
                        }
                    }
                }
            }

            if (!ismime)
            {
                // Non-multipart input, and multipart input without an envelope, is logged and
                // returned unchanged. In the second case any attachments found are still in
                // MessageParts.
                LogProtectResponse(methodName, rawData);
                ret = new MemoryStream(rawData);
            }
            else
            {
                // ret is a new stream at position 0, so ReadFully copies the whole envelope; the
                // seek then rewinds it for the caller.
                var bb = ReadFully(ret);
                ret.Seek(0, SeekOrigin.Begin);
                LogProtectResponse(methodName, bb); // Logging extracted protected response.
            }

            return ret;
        }

        #region ByteArray utils

        /// <summary>
        /// Two nulls compare equal; otherwise both lengths and every byte must match.
        /// </summary>
        private static bool EqualsByteArray(byte[] source, byte[] candidate)
        {
            if (source == null && candidate == null)
            {
                return true;
            }
            if (source == null || candidate == null)
            {
                return false;
            }

            if (source.Length != candidate.Length)
            {
                return false;
            }
            for (int i = 0; i < source.Length; i++)
            {
                if (source[i] != candidate[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Splits source on each occurrence of token, scanning left to right and resuming after
        /// each match. Adjacent tokens yield empty elements, but no empty element is added after a
        /// token at the very end. Example: "a;;b" split on ";" gives "a", "", "b", while "a;" gives
        /// just "a". A null or empty source or token returns a one-element list holding source as
        /// it is.
        /// </summary>
        private static List<byte[]> SplitByteArray(byte[] source, byte[] token)
        {
            var parts = new List<byte[]>();
            if (token == null || source == null || token.Length == 0 || source.Length == 0)
            {
                parts.Add(source);
                return parts;
            }

            int start = 0;
            int i = 0;
            while (i < source.Length)
            {
                if (source[i] == token[0])
                {
                    bool found = true;
                    for (int j = 1; j < token.Length && (i + j) < source.Length; j++)
                    {
                        found = (source[i + j] == token[j]);
                        if (!found)
                        {
                            break;
                        }
                    }
                    if (found)
                    {
                        // The length i - start covers the bytes between the previous match, or the
                        // start of the array, and this match.
                        byte[] candidate = new byte[i - 1 - start + 1];
                        Array.ConstrainedCopy(source, start, candidate, 0, candidate.Length);
                        parts.Add(candidate);
                        i = i + token.Length;
                        start = i;
                        continue;
                    }
                }
                i++;
            }
            if (start < source.Length)
            {
                byte[] candidate = new byte[source.Length - start];
                Array.ConstrainedCopy(source, start, candidate, 0, candidate.Length);
                parts.Add(candidate);
            }

            return parts;
        }

        /// <summary>
        /// Returns false for an empty source, even when the candidate is empty too.
        /// </summary>
        private static bool EndsWithByteArray(byte[] source, byte[] candidate)
        {
            if (source == null || candidate == null)
            {
                return false;
            }

            if (candidate.Length > source.Length || source.Length == 0)
            {
                return false;
            }
            for (int i = 0; i < candidate.Length; i++)
            {
                if (source[source.Length - i - 1] != candidate[candidate.Length - i - 1])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the first and last bytes of token before comparing the middle ones. An empty
        /// token or empty source gives false.
        /// </summary>
        private static bool ContainsByteArray(byte[] source, byte[] token)
        {
            if (token == null || source == null || token.Length == 0 || source.Length == 0)
            {
                return false;
            }

            for (int i = 0; i <= source.Length - token.Length; i++)
            {
                if (source[i] == token[0] && source[i + token.Length - 1] == token[token.Length - 1])
                {
                    bool found = true;
                    for (int j = i + 1; j < i + token.Length - 1; j++)
                    {
                        if (source[j] != token[j - i])
                        {
                            found = false;
                            break;
                        }
                    }
                    if (found)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Not a two-sided trim: it skips leading ASCII whitespace (tab, line feed, vertical tab,
        /// form feed, carriage return, space) and then returns only the bytes up to the next
        /// whitespace. Example: "  boundary abc " becomes "boundary".
        /// </summary>
        private static byte[] TrimByteArray(byte[] source)
        {
            List<byte> delims = new List<byte>(new byte[] { 9, 10, 11, 12, 13, 32 });

            int i = 0;
            while (i < source.Length)
            {
                if (!delims.Contains(source[i]))
                {
                    break;
                }
                i++;
            }

            List<byte> ls = new List<byte>();
            while (i < source.Length && !delims.Contains(source[i]))
            {
                ls.Add(source[i]);
                i++;
            }

            return ls.ToArray();
        }

        /// <summary>
        /// Allocates a new array on every call; neither argument may be null.
        /// </summary>
        private byte[] ConcatenateByteArray(byte[] left, byte[] right)
        {
            byte[] final = new byte[left.Length + right.Length];
            Array.ConstrainedCopy(left, 0, final, 0, left.Length);
            Array.ConstrainedCopy(right, 0, final, left.Length, right.Length);
            return final;
        }

        /// <summary>
        /// Returns false for an empty source, so an empty array never starts with anything.
        /// </summary>
        private static bool StartsWithByteArray(byte[] source, byte[] candidate)
        {
            if (source == null || candidate == null)
            {
                return false;
            }

            if (candidate.Length > source.Length || source.Length == 0)
            {
                return false;
            }
            for (int i = 0; i < candidate.Length; i++)
            {
                if (source[i] != candidate[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the bytes from startIndex to the end of the array.
        /// </summary>
        private byte[] SubstringByteArray(byte[] source, int startIndex)
        {
            return SubstringByteArray(source, startIndex, -1);
        }

        /// <summary>
        /// Reads from the current position to the end in 16 KiB chunks; the input is neither
        /// rewound nor disposed.
        /// </summary>
        private byte[] ReadFully(Stream input)
        {
            byte[] buffer = new byte[16 * 1024];
            
            using (var ms = new MemoryStream())
            {
                int read;

                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 and hands them to SoapLogger as an unformatted "SoapResponse"
        /// XML entry tagged with the method name.
        /// </summary>
        private void LogProtectResponse(string methodName, byte[] response)
        {
            string strResponseMessage;

            strResponseMessage = Encoding.UTF8.GetString(response);

            SoapLogger.LogXml(
                description: "SoapResponse",
                xml: strResponseMessage,
                methodName: methodName,
                saveOptions: SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// A null source gives null, and a start at or past the end gives an empty array. A
        /// negative length means the rest of the array; any other length is capped at
        /// source.Length.
        /// </summary>
        private byte[] SubstringByteArray(byte[] source, int startIndex, int length)
        {
            if (source == null)
            {
                return null;
            }

            if (startIndex >= source.Length)
            {
                return new byte[0];
            }

            byte[] ret;

            if (length < 0)
            {
                ret = new byte[source.Length - startIndex];
            }
            else
            {
                ret = new byte[Math.Min(length, source.Length)];
            }

            Array.ConstrainedCopy(source, startIndex, ret, 0, ret.Length);

            return ret;
        }
        #endregion
    }
}
