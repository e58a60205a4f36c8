/*
 * Wraps a NetworkStream so a background task keeps reading from the network into an in-memory
 * buffer while callers read from that buffer. The reader appends each chunk to the end of the
 * MemoryStream under _lock, restores the read position and signals _dataAvailable. Read waits on
 * that event, takes what is buffered, and leaves the event set or reset depending on whether
 * unread data or end of stream remains. Write and Flush go straight to the network stream, while
 * Length, Position and Seek describe only the buffer. Disposing drops the buffer, which also ends
 * the reader loop on its next pass.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpsServer {
    public class NetworkCacheStream : Stream {
        private const int CACHE_SIZE = 4096;
        private NetworkStream _baseStream;
        private MemoryStream _bufferStream;
        private object _lock;
        private System.Threading.AutoResetEvent _dataAvailable;
        private Task _backgroundReaderTask;
        /// <summary>
        /// Set when the network read returns 0 or throws. Once it is set, Read keeps the event
        /// signalled, so a caller at the end gets 0 instead of waiting.
        /// </summary>
        private volatile bool _endOfStream;
        /// <summary>
        /// Failure from the background read. Read raises it as an IOException only after all
        /// buffered bytes have been consumed.
        /// </summary>
        private volatile Exception _readerException;

        public NetworkCacheStream(NetworkStream baseStream) {
            _baseStream = baseStream;
            _bufferStream = new MemoryStream();
            _lock = new object();
            _dataAvailable = new System.Threading.AutoResetEvent(false);
            _backgroundReaderTask = System.Threading.Tasks.Task.Run(BackgroundReaget);
        }

        public override bool CanRead {
            get {
                if(_bufferStream == null) {
                    throw new System.InvalidOperationException();
                }
                return _bufferStream.CanRead;
            }
        }
        public override bool CanSeek {
            get {
                if(_bufferStream == null) {
                    throw new System.InvalidOperationException();
                }
                return _bufferStream.CanSeek;
            }
        }
        public override bool CanWrite {
            get {
                return _baseStream.CanWrite;
            }
        }
        public override long Length {
            get {
                if(_bufferStream == null) {
                    throw new System.InvalidOperationException();
                }
                return _bufferStream.Length;
            }
        }
        public override long Position {
            get {
                if(_bufferStream == null) {
                    throw new System.InvalidOperationException();
                }
                return _bufferStream.Position;
            }
            set {
                if(_bufferStream == null) {
                    throw new System.InvalidOperationException();
                }
                _bufferStream.Position = value;
            }
        }

        public override void SetLength(long value) {
            throw new System.NotSupportedException();
        }
        public override long Seek(long offset, System.IO.SeekOrigin origin) {
            if(_bufferStream == null) {
                throw new System.InvalidOperationException();
            }
            return _bufferStream.Seek(offset, origin);
        }

        public override int Read(byte[] buffer, int offset, int count) {
            if(_bufferStream == null) {
                throw new System.InvalidOperationException();
            }

            var result = 0;

            // Waits until the reader has delivered data, end of stream or an error. An
            // AutoResetEvent clears itself when this wait returns, so the Set or Reset below
            // decides whether the next caller may go ahead.
            _dataAvailable.WaitOne();
            
            lock(_lock) {
                if(_readerException != null && _bufferStream.Position >= _bufferStream.Length) {
                    throw new IOException(_readerException.Message, _readerException);
                }
                result = _bufferStream.Read(buffer, offset, count);

                // Example: with 4096 bytes buffered, a Read of 1000 leaves position 1000 below
                // length, so the event is set again. A Read that reaches the end before end of
                // stream resets it, so the next Read waits for the reader.
                if(_bufferStream.Position >= _bufferStream.Length && !_endOfStream) {
                    _dataAvailable.Reset();
                }
                else {
                    _dataAvailable.Set();
                }
            }

            return result;
        }
        public override void Write(byte[] buffer, int offset, int count) {
            _baseStream.Write(buffer, offset, count);
        }
        
        public override void Flush() {
            _baseStream.Flush();
        }

        protected override void Dispose(bool disposing) {
            if(disposing && _bufferStream != null) {
                _bufferStream.Dispose();
                _bufferStream = null;
            }
            base.Dispose(disposing);
        }

        // Helpers:
        private void BackgroundReaget() {
            // Loops while the buffer exists, so Dispose ends the loop once the current network
            // read returns.
            while(_bufferStream != null) {
                try {
                    var cacheBuffer = new byte[CACHE_SIZE];
                    var readBytes = _baseStream.Read(cacheBuffer, 0, cacheBuffer.Length);
                    if(readBytes == 0) {
                        lock(_lock) { _endOfStream = true; }
                        _dataAvailable.Set();
                        break;
                    }
                    if(_bufferStream != null) {
                        _dataAvailable.Reset();
                        lock(_lock) {
                            // Appending at the end and then restoring the position lets Read
                            // continue where it stopped. For example, position 1000 and length
                            // 4096 plus 500 new bytes give length 4596 with the position still at
                            // 1000.
                            var oldPosition = _bufferStream.Position;

                            _bufferStream.Position = _bufferStream.Length;
                            _bufferStream.Write(cacheBuffer, 0, readBytes);

                            _bufferStream.Position = oldPosition;
                        }
                        _dataAvailable.Set();
                    }
                }
                catch(Exception ex) {
                    // Any read failure ends the loop, marks end of stream and wakes a waiting Read
                    // so it can report the error.
                    lock(_lock) { _readerException = ex; _endOfStream = true; }
                    _dataAvailable.Set();
                    break;
                }
            }
        }
    }
}
