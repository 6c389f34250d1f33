/*
 * Builds one weighbridge request and returns the server's reply. It can grab front and rear camera
 * frames as greyed, base64-encoded images and read one weight frame from a serial port. It appends
 * both to a JSON fragment the caller supplies, encrypts the result, posts it as a form and returns
 * the decrypted reply. MakeDMGRequest picks the image format, GetPortsList checks that the port is
 * listed in WMI, and readWeightFromSerial captures, reads, encodes, checks, sends and decodes, in
 * that order. The serial loop and MakeCalc share the instance fields found, serialRetry,
 * weightValue and the parse settings, so calls on one instance must not overlap.
 */
using System;
using System.Text;
using System.Management;
using System.IO.Ports;
using System.IO;
using System.Collections.Specialized;
using System.Net;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Web;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using WebEye.Controls.WinForms.StreamPlayerControl;
using System.Linq;

namespace RenreNia
{
    public class DMG : IDornedex
    {
        // Global var Config Start
        private static readonly string providerID = "YOUR_PROVIDER_ID";
        /// <summary>
        /// Handed to DMGNewEncode together with the caller's key each time a payload is encrypted.
        /// </summary>
        private static readonly string clientPublicKey = "mRaAyAyjGK+mQyE8pnKItdnGV/CiZF9RywbxE4W5OAZaGKmZq/7vctFeTb25iSkiLr/a61jplHWDN8z3Ppca8Mxp4jCxpZaJjrsAjskbxm9Bvst4U2dgZ9dKYXbd+okvToajjzyxbPUTII2DFUD7SDIM2Vtc0LcyWTj2neOHdEifJqsAdvnX7B4LJ8bMRNyAsfLGSuPZ21AwCBElzWoQ66vtrXlqxWGgK3Hl4FWKYyZ52ZB56Y/+fo4NHDaAXD7da7Fn4FaXCKfQ+YdrMWbjPBkcfnsd83o86fJRebHv0Oo7DVYL8Gc30b00Svn21xlX6LjutbJNlokvPcB5GxNwrQ==@@@@AQAB";
        //end

        private string weightValue = "00000";
        /// <summary>
        /// Parse mode read by MakeCalc: 10 cuts trailing digits, 100 reverses the digits, and any
        /// other value keeps them as read.
        /// </summary>
        private int port_schema = 7;
        /// <summary>
        /// In mode 10 MakeCalc cuts one fewer trailing digit than the value of del2, so "3" drops
        /// two digits and "0" or "1" drop none.
        /// </summary>
        private string del1="-", del2="0";
        /// <summary>
        /// Exact number of bytes ReadWeightFrame reads as one frame.
        /// </summary>
        private int del3 = 50;

        /// <summary>
        /// MakeDMGRequest switches this to PNG and never back, so later calls on the same instance
        /// keep PNG.
        /// </summary>
        private System.Drawing.Imaging.ImageFormat format = System.Drawing.Imaging.ImageFormat.Jpeg;

        private SerialPort serialDataIn;
        /// <summary>
        /// Set by MakeCalc; ends the polling loop in readWeightFromSerial.
        /// </summary>
        private bool found = false;
        private int serialRetry = 0;


        /// ******Main Function 
      public string MakeDMGRequest(int port_schema,string del1,string del2,int del3, string ComName, int BaudRate, int DataBits,string tmpServerUrl,string 
            weighbridgeNo,string input_str,bool ConfirmOrGenerate,bool IncludeWt, bool IncludeCameraImages,bool IncludeProviderID,string rtsp1,string rtsp2,string key,string imgformatt,bool openCVFlag)
        {
            // Any imgformatt containing "png", in any case, selects PNG, which EncodeImage keeps
            // without size tuning; otherwise the current format stays.
            if (imgformatt.ToLower().Contains("png"))
            {
                format = System.Drawing.Imaging.ImageFormat.Png;
            }

            return GetPortsList(port_schema,del1,del2,del3, ComName, BaudRate, DataBits, tmpServerUrl, weighbridgeNo, input_str, ConfirmOrGenerate, IncludeWt, IncludeCameraImages,IncludeProviderID, rtsp1, rtsp2, key, openCVFlag);
        }   

        /// <summary>
        /// Runs the request only when the trimmed ComName equals a name from PortInfo.FindComPorts;
        /// a WMI failure comes back as the exception text instead of a reply.
        /// </summary>
        public string GetPortsList(int port_schema,string del1, string del2, int del3, string ComName, int BaudRate, int DataBits,
            string tmpServerUrl, string weighbridgeNo, string input_str, bool ConfirmOrGenerate, bool IncludeWt,bool IncludeCameraImages,bool IncludeProviderID,
            string rtsp1, string rtsp2,string clientKey,bool openCVFlag)
        {
            try
            {
                bool portFound = false;
                foreach (string portName in PortInfo.FindComPorts())
                {
                    if (ComName.Trim().Equals(portName))
                    {
                        portFound = true;
                        break;
                    }
                }
                if (portFound)
                {

                    this.port_schema = port_schema;
                    this.del1 = "-";
                    this.del2 = del2;
                    this.del3 = del3;
                    return readWeightFromSerial(port_schema, this.del1, this.del2, this.del3, ComName, BaudRate, DataBits, tmpServerUrl, weighbridgeNo, input_str, ConfirmOrGenerate, IncludeWt, IncludeCameraImages,IncludeProviderID, rtsp1, rtsp2, clientKey,openCVFlag);
                }
                return "No Physical Port Found";
                
            }
            catch (ManagementException ex)
            {
                return ex.ToString();
            }
        }

        #region Serial Reading and Request
        /// <summary>
        /// Captures images before touching the port, then reads the weight and closes both parts of
        /// the JSON. It encrypts and only afterwards rejects bad images or a zero weight with a 501
        /// JSON string; otherwise it posts and returns the decrypted reply. Capture can take about
        /// 10 s per camera, and each serial Read can take up to 20 s.
        /// </summary>
        public string readWeightFromSerial(int port_schema,string del1, string del2, int del3, string ComName, int BaudRate, int DataBits, string tmpServerUrl, string 
            weighbridgeNo, string input_str, bool ConfirmOrGenerate, bool IncludeWt,bool IncludeCameraImages,bool IncludeProviderID, string rtsp1, string rtsp2, string key,bool openCVFlag)
        {
            serialDataIn = new System.IO.Ports.SerialPort(ComName, BaudRate, Parity.None, DataBits, StopBits.One);
                        
            string encryptedRequest = "NULL";
            string tmpweightValue = "";
            string weightKeyPayload = "weight";
            string imageFront = null;
            string imageRear = null;
            //If Both Images are to be Included
            if (IncludeCameraImages)
            {
                //load 2 images

                //Load IMG1
                imageFront =this.captureImage(rtsp1,format,openCVFlag,true);

                //Load IMG2;
                imageRear = this.captureImage(rtsp2, format, openCVFlag,false);

                if (imageFront != null)
                {
                    // The image text goes into the payload even when it is one of captureImage's
                    // marker strings; the image check after encryption rejects those.
                    input_str += ",\"frontImage\":\"" + imageFront + "\"";
                }
                else { input_str += ",\"frontImage\":\"\""; }
                if (imageRear != null)
                {
                    input_str += ",\"rearImage\":\"" + imageRear + "\"";
                }
                else { input_str += ",\"rearImage\":\"\""; }
            }    
            //Read Serial Data if IncludeWt is true
            if (IncludeWt)
            {
                if (serialDataIn != null && serialDataIn.IsOpen)
                {
                    serialDataIn.Close();
                }
                if (serialDataIn != null) { serialDataIn.Dispose(); }
                // Each Read waits up to 20 s. On timeout SerialPort throws TimeoutException, which
                // is not caught in this method; the port is closed on the way out.
                serialDataIn.ReadTimeout = 20000;
                serialDataIn.Open();
                // Up to 100 passes, 200 ms apart, until MakeCalc sets found. MakeCalc sets it
                // whenever it runs, so one complete buffer ends the loop. Each request reads anew.
                found = false;
                serialRetry = 0;
                try
                {
                    // With del3 at zero, ReadWeightFrame never reaches MakeCalc, so the loop runs
                    // all 100 passes, about 20 s, and ends with "00000".
                    while (!found && serialRetry<100)
                    {
                        weightValue = ReadWeightFrame(ComName);
                        System.Threading.Thread.Sleep(200);
                        serialRetry++;
                    }
                }
                finally
                {
                    serialDataIn.Close();
                }
                try
                {
                    // Uses the current culture, so "12340" gives 12.34 and "00000" gives 0.
                    double weight = Convert.ToDouble(weightValue) / 1000;
                    tmpweightValue = Convert.ToString(weight);
                    if(weight==0 )
                    {
                        Console.WriteLine("Weight is ZERO, Please try again! DMGWEIGHT = " + weightValue);
                    }
                }
                catch (Exception ex)
                {
                    // Text that is not a number, such as ReadWeightFrame's "Port not opened"
                    // message, becomes "0", and the zero-weight check then rejects it.
                    tmpweightValue = "0";
                    Console.WriteLine("Weight is ZERO, Error Occured DMGWEIGHT = "+weightValue+", Error: "+ex.Message);
                }

                // True labels the value weight, false labels it grossWeight.
                if (ConfirmOrGenerate)
                {
                    weightKeyPayload = "weight";
                }
                else { weightKeyPayload = "grossWeight"; }
                // These suffixes close the caller's JSON: one brace when the provider flag is set,
                // otherwise a brace plus the array and the outer object, so input_str must already
                // be open in the matching shape.
                if (IncludeProviderID)
                {
                    input_str = input_str + ",\"" + weightKeyPayload + "\":\"" + tmpweightValue +"\"}";
                }
                else
                {
                    input_str = input_str + ",\"" + weightKeyPayload + "\":\"" + tmpweightValue +"\"}]}";
                }
            }
            else
            {
                // Without a weight read nothing is appended, so input_str is encrypted exactly as
                // the caller and the image steps left it.
                tmpweightValue = "0.0";
            }    
            // Encryption runs before the checks below, so a rejected request is encoded but never
            // sent.
            encryptedRequest = MakeEncoding(input_str,key);
            if (IncludeCameraImages)
            {
                if (imageFront == "NULL" || imageRear == "NULL" || imageFront == "IMAGES NOT CAPTURED" || imageRear == "IMAGES NOT CAPTURED")
                {
                    return "{\"Status\" :501,\"ERROR\":\"IMAGES NOT PROPER\"}";
                }
            }
            // Convert.ToString(0.0) gives "0", so both a true zero reading and a parse failure end
            // here.
            if (IncludeWt && tmpweightValue == "0")
            {
                return "{\"Status\" :501,\"ERROR\":\"0 WEIGHT\"}";
            }
            // An empty string from a failed post is still passed on to MakeDecoding.
            string tempServerResponse = sendRequestToServer(tmpServerUrl, encryptedRequest, weighbridgeNo);
            string decodedResponse = MakeDecoding(tempServerResponse, key);
            Console.WriteLine("PAYLOAD = " + input_str);
            Console.WriteLine("DECODED RESPOSNSE = " + decodedResponse);
            return decodedResponse;
        }

       /// <summary>
       /// Blocks until exactly del3 bytes have arrived, gathering them over as many Reads as
       /// needed. A Read that returns zero bytes raises EndOfStreamException. The whole buffer goes
       /// to MakeCalc with no framing check, so it may start partway through a message.
       /// </summary>
       private string ReadWeightFrame(string ComName)
        {

            if (!serialDataIn.IsOpen)
            {
                return "Serial " + ComName + "Port not opened";
            }
            
            int numToRead = del3;
           
            byte[] buffer = new byte[numToRead];
            int len = 0;
            while (len < numToRead)
            {
                int read = serialDataIn.Read(buffer, len, numToRead - len);
                if (read == 0)
                {
                    throw new EndOfStreamException();
                }
                len += read;
            }
            // False only when del3 is 0; then MakeCalc is skipped and found stays false.
            if (buffer.Length != 0)
            {
                return MakeCalc(buffer, port_schema, del1, del2);
            }
            else
            {
                found = false;
                return "00000";
            }
            

        }

        /// <summary>
        /// Turns a raw frame into a weight digit string by taking the largest number found in it.
        /// Example in mode 7: "ST,GS,+0012340kg\r\n" becomes "æ0012340æ", which splits into "",
        /// "0012340" and "", giving "12340". In mode 10 with del2 "3" the same piece becomes
        /// "00123", giving 123. In mode 100 it becomes "0432100", giving 432100.
        /// </summary>
        private string MakeCalc(byte[] serialData, int port_schema, string del1, string del2)
        {
            string frameText = System.Text.Encoding.UTF8.GetString(serialData, 0, serialData.Length);
            // Each run of non-digits, including signs, units and line endings, collapses to one æ
            // marker.
            frameText= System.Text.RegularExpressions.Regex.Replace(frameText, @"[^0-9]+", "æ").Trim();
            int digitsToDrop = 0;
            // A del2 that is not a number, or that gives a negative count, drops no digits.
            if (del2 == "1")
                digitsToDrop = 0;
            else
            {
                try
                {
                    digitsToDrop = Convert.ToInt32(del2) - 1;
                    if (digitsToDrop < 0)
                        digitsToDrop = 0;
                }
                catch (Exception)
                {
                    digitsToDrop = 0;
                }
            }

              string weightResult = "00000";
              string weightValueTemp = "00000";
              string[] pieces = new string[5];
              int weightTemp = 0;
              int final_weight = 0;
            try {

                // Without any marker the whole text sits in slot 0 and the other four slots stay
                // null, which the loop skips.
                if (frameText.IndexOf("æ") < 0)
                    pieces[0] = frameText;
                else
                    pieces = frameText.Split('æ');

                foreach (string piece in pieces)
                {
                    // Pieces shorter than two characters are ignored, including the empty ones
                    // left by leading or trailing markers.
                    if(piece != null && piece.Length>=2)
                    { 
                    weightValueTemp = System.Text.RegularExpressions.Regex.Match(piece, @"\d+").Value; 
                    if (port_schema == 10)
                    {
                        // If digitsToDrop exceeds the piece length, Substring throws and the whole
                        // result falls back to "00000".
                        weightValueTemp = weightValueTemp.Substring(0, weightValueTemp.Length - digitsToDrop);
                    }
                    if (port_schema == 100)
                    {
                        weightValueTemp = ReverseString(weightValueTemp);
                    }
                        // More than ten digits overflow Int32 and fall through to the catch,
                        // giving "00000".
                        weightTemp = Convert.ToInt32(weightValueTemp);
                        // The largest value wins, so "æ0012340æ05æ" gives 12340.
                        if (weightTemp >= final_weight)
                        {
                            final_weight = weightTemp;
                        }
                    }
                }
                weightResult = final_weight.ToString();

            }
            catch (Exception ex)
            {
                weightResult = "00000";
                Console.WriteLine("Weight is ZERO, Error " + ex.Message);
            }



            // Set even after a parse failure, so any frame that reaches this method ends the
            // polling loop.
            found = true;
            return weightResult;
        }   
        #endregion Serial Reading and Request 

        #region Request to Server with Encryption and Decription
        /// <summary>
        /// Posts encData, weighbridgeNo and providerId as form fields with UploadValues and decodes
        /// the reply with the system default code page. Any failure shows a message box on the
        /// calling thread and returns an empty string.
        /// </summary>
        private string sendRequestToServer(string requestServerUrl, string encString, string weighbridgeNo)
        {
            NameValueCollection col = new System.Collections.Specialized.NameValueCollection();
            try
            {
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.UTF8;

                col["encData"] = encString;
                col["weighbridgeNo"] = weighbridgeNo;
                col["providerId"] = providerID;

                byte[] responseArray = wc.UploadValues(requestServerUrl, col);
                return System.Text.Encoding.Default.GetString(responseArray);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// A null payload yields the literal "NULL", which is then posted as encData.
        /// </summary>
        private string MakeEncoding(string inputstring,string key)
        {
            if (inputstring != null)
            {
                return DMGENCODEDECODE.DMGNewEncode(inputstring,key,clientPublicKey);
            }
            else
            {
                return "NULL";
            }

        }

        /// <summary>
        /// Decoder exceptions come back as their message text, so to a caller they look like a
        /// decrypted reply.
        /// </summary>
        private string MakeDecoding(string encString, string privateKey)
        {
            if (encString != null)
            {
                try

                { return DMGENCODEDECODE.DMGNewDecode(encString, privateKey);
                }
                catch (Exception er)
                {
                    return er.Message;
                }
            }
            else
            {
                return "NULL";
            }
        }
        #endregion Request to Server with Encryption and Decription

        #region Image Capturing,conversion for Color Check as well as Size Check
        //IMAGE CAPTURE
        private string captureImage(string streamUrl,ImageFormat format,bool openCVFlag,bool frontImage)
        {
            // Returns base64 image text, "NULL" when the stream host is outside 192.168.x.x, and
            // "IMAGES NOT CAPTURED" on any other failure; it never returns null.
            try
            {
                Console.WriteLine("opencv flag=" + openCVFlag.ToString());
                // A host that is not an IPv4 address makes IsInLocalNet throw, which the outer
                // catch turns into "IMAGES NOT CAPTURED".
                if (!IsInLocalNet(streamUrl))
                {
                    MessageBox.Show(streamUrl + " is not in Local LAN");
                    return "NULL";
                }
                Bitmap currentFrame = null;
                int k;
                //perform the below code if opencv is true
                if (openCVFlag)
                {
                    using (OpenCvSharp.Mat bitmapFrame = new OpenCvSharp.Mat())
                    using (VideoCapture stream = new VideoCapture())
                    {
                        stream.Open(streamUrl);
                        k = 0;
                        if (stream.IsOpened())
                        {
                            // Up to 100 reads, 100 ms apart (about 10 s), until a frame is
                            // decoded.
                            while (bitmapFrame.Empty() && k < 100)
                            {
                                stream.Read(bitmapFrame);
                                Thread.Sleep(100);
                                Console.WriteLine("k = " + k);
                                k++;
                            }
                            currentFrame = BitmapConverter.ToBitmap(bitmapFrame);
                        }
                    }
                }
                else
                {
                    Console.WriteLine("Reading Current Frame using webeye");
                    try
                    {
                        // Needs the Form1 window from PlayerInitialize open in this process.
                        // Without it window is null, the exception is only logged, and no frame is
                        // captured.
                        Form1 window = (Form1)(System.Windows.Forms.Application.OpenForms["Form1"]);
                        StreamPlayerControl streamPlayerControl;
                        // Form1 plays rtsp1 in front and rtsp2 in rear, so the flag selects the
                        // matching camera.
                        if (frontImage)
                        {
                            streamPlayerControl = window.front;
                        }
                        else
                        {
                            streamPlayerControl = window.rear;
                        }
                         
                        k = 0;
                        // Polls every 10 ms for up to about 10 s, taking a frame only while the
                        // control reports that it is playing.
                        while (currentFrame == null && k < 1000)
                        {
                            Thread.Sleep(10);
                            if (streamPlayerControl.IsPlaying==true)
                            {
                                currentFrame = streamPlayerControl.GetCurrentFrame();
                            }
                            k++;
                        }
                    }
                    catch (Exception er)
                    {
                        Console.WriteLine(er.Message);
                    }
                }
                if (currentFrame != null)
                {
                    return EncodeImage(currentFrame,format);
                }
                else
                {
                    return "IMAGES NOT CAPTURED";
                }
            }
            catch (Exception er) {
                Console.WriteLine(er.Message);
                return "IMAGES NOT CAPTURED";
            }
        }

        /// <summary>
        /// Greys the image, encodes it, and for JPEG tries up to five re-encodes at other qualities
        /// to bring it into 100–500 KB (PNG is kept as encoded). Returns base64 whatever the final
        /// size.
        /// </summary>
        private string EncodeImage(Bitmap inputBitmap, ImageFormat format)
        {
            long lowerImageKBLimit = 100;
            long maxImageKBLimit = 500;
            // The caller's bitmap is disposed here once its grey copy exists.
            using (Bitmap capturedBitmap = inputBitmap)
            {
                inputBitmap = ToGrayscale(capturedBitmap);
            }
            MemoryStream imageStream = new MemoryStream();
            inputBitmap.Save(imageStream, format);
            inputBitmap.Dispose();
            // Integer division, so 102,399 bytes counts as 99 KB.
            long actualImageKB = (imageStream.Length / 1024);
            int k = 0;
            // Both bounds are exclusive; exactly 100 or 500 KB skips this return but also fails
            // the loop test below, so that image is returned as encoded.
            if (actualImageKB > lowerImageKBLimit && actualImageKB < maxImageKBLimit)
            {
                //convert bitmap stream to base64 and return
                return Convert.ToBase64String(imageStream.ToArray());
            }
            // A 60 KB JPEG goes through IncreaseImageQuality and is measured again. The loop stops
            // once the size is in range or after five passes, and it is skipped entirely for PNG.
            while ((actualImageKB < lowerImageKBLimit || actualImageKB > maxImageKBLimit) && k < 5 && format.Equals(ImageFormat.Jpeg))
            {
                k = k + 1;
                if (actualImageKB < lowerImageKBLimit)
                {
                    //Increase image quality
                    imageStream = IncreaseImageQuality(imageStream.ToArray(), lowerImageKBLimit * 1024, format);
                }
                else if (actualImageKB > maxImageKBLimit)
                {
                    //Decrease image quality
                    imageStream = DecreaseImageQuality(imageStream.ToArray(), maxImageKBLimit * 1024, format);
                }
                actualImageKB = (imageStream.Length / 1024);
            }
            String finalStr= Convert.ToBase64String(imageStream.ToArray());
            imageStream.Flush();
            return finalStr;
        }    

       //IsPrivateIP
        private bool IsInLocalNet(string streamUrl)
        {
            var url = new Uri(streamUrl);
            int[] ipbytes = url.Host.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries).Select(s=>Int32.Parse(s)).ToArray();
            if (ipbytes[0]==192 && ipbytes[1]==168)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion Image Capturing,conversion for Color Check as well as Size Check

        /// Little Functions
        private static MemoryStream DecreaseImageQuality(byte[] input, long targetSizeBytes, ImageFormat format)
        {
            // Decodes the input and re-encodes it with the JPEG codec at quality 90, 85, 80 and so
            // on down to 0, stopping at the first size at or under targetSizeBytes. If none fits,
            // the quality-0 result is returned, rewound to its start.
            Bitmap tempImageHolder = new Bitmap(new MemoryStream(input));
            MemoryStream tempholderStream = new MemoryStream();
            long encodedSize = 0;
            int k = 90;
            do
            {
                tempholderStream.SetLength(0);
                EncoderParameters eps = new EncoderParameters(1);
                eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)k);
                ImageCodecInfo ici = GetEncoderInfo("image/jpeg");
                tempImageHolder.Save(tempholderStream, ici, eps);
                encodedSize = tempholderStream.Length;
                k -= 5;
            } while (encodedSize > targetSizeBytes && k >= 0);
            tempholderStream.Seek(0, System.IO.SeekOrigin.Begin);
            tempImageHolder.Dispose();
            return tempholderStream;
        }

        private static MemoryStream IncreaseImageQuality(byte[] input, long targetSizeBytes, ImageFormat format)
        {
            // Steps quality up from 90 to 95 to 100 and stops at the first size at or over the
            // target, so there are at most three encodes; if quality 100 is still too small, that
            // result is returned.
            Bitmap tempImageHolder = new Bitmap(new MemoryStream(input));
            MemoryStream tempholderStream = new MemoryStream();
            long encodedSize = 0;
            int k = 90;
            do
            {
                tempholderStream.SetLength(0);
                EncoderParameters eps = new EncoderParameters(1);
                eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)k);
                ImageCodecInfo ici = GetEncoderInfo("image/jpeg");
                tempImageHolder.Save(tempholderStream, ici, eps);
                encodedSize = tempholderStream.Length;
                k+=5;
            } while (encodedSize < targetSizeBytes && k <= 100);
            tempholderStream.Seek(0, System.IO.SeekOrigin.Begin);
            tempImageHolder.Dispose();
            return tempholderStream;
        }

        /// <summary> 
        /// Returns the image codec with the given mime type 
        /// </summary> 
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int i;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (i = 0; i < encoders.Length; ++i)
            {
                if (encoders[i].MimeType == mimeType)
                {
                    return encoders[i];
                }
            }
            // Null when no installed encoder reports this MIME type.
            return null;
        }

        /// <summary>
        /// Draws the source through a colour matrix that sets each of R, G and B to 0.3R + 0.59G +
        /// 0.11B and leaves alpha unchanged; a pixel (200, 100, 50) becomes about 124.5 in every
        /// channel. The source is left for the caller to dispose.
        /// </summary>
        private Bitmap ToGrayscale(Bitmap sourceImage)
        {
            // make an empty bitmap the same size as scrBitmap 
            Bitmap newBitmap = new Bitmap(sourceImage.Width, sourceImage.Height);
            Graphics g = Graphics.FromImage(newBitmap);
            //the grayscale ColorMatrix 
            System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(
               new float[][] 
               {
                  new float[] {.3f, .3f, .3f, 0, 0},
                  new float[] {.59f, .59f, .59f, 0, 0},
                  new float[] {.11f, .11f, .11f, 0, 0},
                  new float[] {0, 0, 0, 1, 0, },
                  new float[] {0, 0, 0, 0, 1}
               });
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(colorMatrix);
            g.DrawImage(sourceImage, new Rectangle(0, 0, sourceImage.Width, sourceImage.Height), 0, 0, sourceImage.Width, sourceImage.Height, GraphicsUnit.Pixel, attributes);
            g.Dispose();
            attributes.Dispose();
            return newBitmap;
        }

        // Reverses the String
        private static string ReverseString(string s)
        {
            // In mode 100 this turns "0012340" into "0432100".
            if (s.Length == 0)
            {
                return s;
            }
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
    }
}
