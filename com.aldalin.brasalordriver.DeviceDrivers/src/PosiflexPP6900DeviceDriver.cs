using System;
using System.Collections;
using System.Linq;
using System.Text;
using com.aldalin.brasalor.Commons.Helpers;
using com.aldalin.brasalor.Commons.Helpers.CommonObjects;
using com.aldalin.brasalor.Commons.Validation.Assertions;
using com.aldalin.brasalor.Commons.Validation.Exceptions;
using com.aldalin.brasalordriver.ApplicationCommons.Helpers;
using com.aldalin.brasalordriver.DeviceDrivers.Helpers;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Encodings;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Exceptions;
using com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Statuses;

namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900
{
    /// <summary>
    ///     Класс, реализующий работу с принтерами чеков Posiflex PP6900.
    /// </summary>
    public class PosiflexPP6900DeviceDriver : ASCII
    {
        protected PosiflexPP6900ProtocolImplementation ProtocolImplementation { get; set; }

        /// <summary>
        ///     Кодовая страница текста, печатаемого принтером
        /// </summary>
        protected Encoding DefaultEncoding { get; set; }

        public PosiflexPP6900DeviceDriver(PosiflexPP6900ProtocolImplementation protocolImplementation)
        {
            ProtocolImplementation = protocolImplementation;
            // Text and barcode strings are encoded with this encoding unless a caller passes
            // another one to Buffer.
            DefaultEncoding = new PosiflexPP6900KazakhstanEncoding();
        }

        /// <summary>
        ///     Печать и возврат каретки
        /// </summary>
        public void PrintAndLineFeed()
        {
            ProtocolImplementation.SendCommand(0x0A);
        }

        /// <summary>
        ///     печать и прогон бумаги на n строк
        /// </summary>
        public void PrintAndFeedNLines(byte n)
        {
            ProtocolImplementation.SendCommand(0x1B, 0x64, n);
        }

        /// <summary>
        ///     печать и прогон бумаги на n точечный рядов
        /// </summary>
        public void PrintAndFeedNDotRows(byte n)
        {
            ProtocolImplementation.SendCommand(0x1B, 0x4A, n);
        }

        /// <summary>
        ///     межсимвольный интервал
        /// </summary>
        public void SetCharacterRightSideSpacing(byte n)
        {
            ProtocolImplementation.SendCommand(0x1B, 0x20, n);
        }

        /// <summary>
        ///     выбрать режим печати
        /// </summary>
        /// <param name="characterFont">Шрифт печати</param>
        /// <param name="emphasized">Выделенная печать</param>
        /// <param name="doubleHigh">Удвоенная высота символа</param>
        /// <param name="doubleWide">Удвоенная ширина символа</param>
        /// <param name="underlined">Подчеркивание</param>
        public void SelectPrintModes(PosiflexPP6900Font characterFont = PosiflexPP6900Font.A, bool emphasized = false,
                                     bool doubleHigh = false, bool doubleWide = false, bool underlined = false)
        {
            // Bit i of the array becomes bit i of the mode byte, so the order of the eight entries
            // must match D0..D7. Font B sets D0, and font A leaves it clear.
            var bitMask = new BitArray(new[]
                {
                    characterFont == PosiflexPP6900Font.B, // D0 - выбор хар-ых шрифтов А(0) или В(1)
                    false, // D1
                    false, // D2
                    emphasized, // D3 - выделенная печать включена/выключена
                    doubleHigh, // D4 - удвоенная высота включена / выключена
                    doubleWide, // D5 - удвоенная ширина включена / выключена
                    false, // D6
                    underlined // D7 - подчеркивание включено/ выключено
                });

            // ToByte is expected to pack the eight flags into one byte. For example, font B with
            // emphasis and underline gives bits 0, 3 and 7, which is 0x89.
            ProtocolImplementation.SendCommand(0x1B, 0x21, bitMask.ToByte());
        }

        /// <summary>
        ///     Выбор шрифта
        /// </summary>
        /// <param name="characterFont">Шрифт печати</param>
        public void SelectCharacterFont(PosiflexPP6900Font characterFont)
        {
            ProtocolImplementation.SendCommand(0x1B, 0x4D, (byte) characterFont);
        }

        /// <summary>
        ///     выбор кодовой страницы
        /// </summary>
        public void SelectCharacterCodeTable(PosiflexPP6900CharacterCodeTable characterCodeTable)
        {
            ProtocolImplementation.SendCommand(0x1B, 0x74, (byte) characterCodeTable);
        }

        /// <summary>
        ///     Выбор набора международных символов
        /// </summary>
        public void SelectInternationalCharacterSet(PosiflexPP6900CharacterSet characterSet)
        {
            ProtocolImplementation.SendCommand(0x1B, 0x52, (byte) characterSet);
        }

        /// <summary>
        ///     Выбор выравнивания
        /// </summary>
        public void SelectJustification(PosiflexPP6900Justification justification)
        {
            ProtocolImplementation.SendCommand(0x1B, 0x61, (byte) justification);
        }

        /// <summary>
        ///     установка левого поля
        /// </summary>
        public void SetLeftMargin(ushort n)
        {
            // The value is split into low and high bytes, little-endian. For example, 300 gives nl
            // = 0x2C and nh = 0x01.
            var nl = (byte) (n%0x100);
            var nh = (byte) (n/0x100);

            ProtocolImplementation.SendCommand(0x1D, 0x4C, nl, nh);
        }

        /// <summary>
        ///     Установка ширины зоны печати
        /// </summary>
        /// <param name="n">ширина печатной зоны</param>
        public void SetPrintingAreaWidth(ushort n)
        {
            var nl = (byte) (n%0x100);
            var nh = (byte) (n/0x100);

            ProtocolImplementation.SendCommand(0x1D, 0x57, nl, nh);
        }

        /// <summary>
        ///     Установка межстрочного интервала
        /// </summary>
        public void SetLineSpacing(byte n)
        {
            ProtocolImplementation.SendCommand(0x1B, 0x33, n);
        }

        /// <summary>
        ///     инициализация принтера
        /// </summary>
        public void InitializePrinter()
        {
            ProtocolImplementation.SendCommand(0x1B, 0x40);
        }

        /// <summary>
        ///     установка минимальной единицы движения
        /// </summary>
        /// <param name="x">горизонтальная единица движения</param>
        /// <param name="y">вертикальная единица движения</param>
        public void SetHorizontalAndVerticalMinimumMotionUnits(byte x, byte y)
        {
            ProtocolImplementation.SendCommand(0x1D, 0x50, x, y);
        }

        /// <summary>
        ///     Отменить печать символов кандзи
        /// </summary>
        public void CancelKanjiCharacterMode()
        {
            ProtocolImplementation.SendCommand(0x1C, 0x2E);
        }

        /// <summary>
        ///     печать растрового графического изображения
        /// </summary>
        public void PrintRasterBitImage(PosiflexPP6900BitImageMode imageMode, int width, int height, params byte[] graphicData)
        {
            var m = (byte) imageMode;
            // Width and height are sent as little-endian byte pairs. Values of 65536 or more, or
            // negative values, do not survive the byte casts.
            var xL = (byte) (width%0x100);
            var xH = (byte) (width/0x100);
            var yL = (byte) (height%0x100);
            var yH = (byte) (height/0x100);

            // The image data is appended after the eight-byte header in one send, so the printer
            // receives the header and data together.
            ProtocolImplementation.SendCommand(new byte[] {0x1D, 0x76, 0x30, m, xL, xH, yL, yH}.Concat(graphicData).ToArray());
        }

        /// <summary>
        ///     обрезка бумаги
        /// </summary>
        public void PerformPartialKnifeCut()
        {
            ProtocolImplementation.SendCommand(0x1B, 0x6D);
        }

        /// <summary>
        ///     выбрать режим обрезки и обрезать бумагу
        /// </summary>
        /// <param name="cutMode">Режим обрезки бумаги</param>
        /// <param name="n">Количество рядов точек от места надреза до положения режущего инструмента(только для FeedAndPartialCut режима)</param>
        public void SelectCutModeAndCutPaper(PosiflexPP6900CutMode cutMode, byte n = 0)
        {
            var m = (byte) cutMode;

            // Only these two modes send a command. Any other cut mode value sends nothing, and n
            // is used only by FeedAndPartialCut.
            switch (cutMode)
            {
                case PosiflexPP6900CutMode.PartialCut:
                    ProtocolImplementation.SendCommand(0x1D, 0x56, m);
                    break;
                case PosiflexPP6900CutMode.FeedAndPartialCut:
                    ProtocolImplementation.SendCommand(0x1D, 0x56, m, n);
                    break;
            }
        }

        /// <summary>
        ///     выбор шрифта для Human Reading Interpretation печати штрих кода
        /// </summary>
        public void SelectFontForHRICharacters(PosiflexPP6900Font font = PosiflexPP6900Font.A)
        {
            ProtocolImplementation.SendCommand(0x1D, 0x66, (byte) font);
        }

        /// <summary>
        ///     Установка позиции печати HRI символов
        /// </summary>
        public void SetPrintingPositionForHRICharacters(
            PosiflexPP6900BarcodeHRIPrintingPosition position = PosiflexPP6900BarcodeHRIPrintingPosition.None)
        {
            ProtocolImplementation.SendCommand(0x1D, 0x48, (byte) position);
        }

        /// <summary>
        ///     Установка левой белой зоны для печати штрих кода
        /// </summary>
        public void SetBarcodePrintingLeftSpace(byte value)
        {
            ProtocolImplementation.SendCommand(0x1D, 0x78, value);
        }

        /// <summary>
        ///     Установка ширины печати штрих кода
        /// </summary>
        public void SetBarcodeWidth(PosiflexPP6900BarcodeHorizontalSize size = PosiflexPP6900BarcodeHorizontalSize.Size3)
        {
            ProtocolImplementation.SendCommand(0x1D, 0x77, (byte) size);
        }

        /// <summary>
        ///     Установка высоты печати штрихкода
        /// </summary>
        public void SetBarcodeHeight(byte value = 0xA2)
        {
            ProtocolImplementation.SendCommand(0x1D, 0x68, value);
        }

        /// <summary>
        ///     Печать штрих кода типа V1
        /// </summary>
        public void PrintBarcodeV1(string barcode, PosiflexPP6900BarcodeV1Type type)
        {
            // The V1 form ends the barcode text with a 0x00 terminator instead of a length byte,
            // so the barcode text must not contain a character that encodes to 0x00.
            ProtocolImplementation.SendCommand(new ByteArray.ByteArrayWriter(DefaultEncoding)
                                                   .WriteByte(0x1D) // GS
                                                   .WriteByte(0x6B) // k
                                                   .WriteByte((byte) type) // m
                                                   .WriteText(barcode)
                                                   .WriteByte(0x00)
                                                   .ToArray());
        }

        /// <summary>
        ///     Печать штрих кода типа V2
        /// </summary>
        public void PrintBarcodeV2(string barcode, PosiflexPP6900BarcodeV2Type type)
        {
            ProtocolImplementation.SendCommand(new ByteArray.ByteArrayWriter(DefaultEncoding)
                                                   .WriteByte(0x1D) // GS
                                                   .WriteByte(0x6B) // k
                                                   .WriteByte((byte) type) // m
                                                   .WriteByte((byte) barcode.Length) // n
                                                   .WriteText(barcode)
                                                   .ToArray());
        }

        /// <summary>
        ///     Печатает QR код
        /// </summary>
        public void PrintQRCode(PosiflexPP6900QRCodeModel model = PosiflexPP6900QRCodeModel.Model1,
                                PosiflexPP6900QRCodeModuleWidth width = PosiflexPP6900QRCodeModuleWidth.x3,
                                PosiflexPP6900QRCodeErrorCorrectionLevel errorCorrectionLevel = PosiflexPP6900QRCodeErrorCorrectionLevel.L,
                                params byte[] data)
        {
            // Specify the QR Code model
            SpecifyQRCodeModel(model);

            // Set QR Code module width
            SetModuleWidthOfQRCode(width);

            // Specify the QR Code Error Correction Level
            SpecifyQRCodeErrorCorrectionLevel(errorCorrectionLevel);

            // Store the received data to print the 2D code data storage area
            StoreReceivedDataTo2DCodeDataStorageArea(data);

            // Print the 2D data in the the 2D code data storage area
            Print2DCodeDataIn2DCodeDataStorageArea();
        }

        /// <summary>
        ///     Спецификация модели QR кода
        /// </summary>
        private void SpecifyQRCodeModel(PosiflexPP6900QRCodeModel model = PosiflexPP6900QRCodeModel.Model2)
        {
            // pL/pH is the little-endian count of bytes after pH, here cN, fn, n1 and n2.
            const byte pL = 0x04; // 0x04 -> Число байтов, следующих в команде
            const byte pH = 0x00;
            const byte cN = 0x31;
            const byte fn = 0x41;
            var n1 = (byte) model; // Модель QR кода
            const byte n2 = 0x00;

            ProtocolImplementation.SendCommand(new byte[] {0x1D, 0x28, 0x6B, pL, pH, cN, fn, n1, n2});
        }

        /// <summary>
        ///     Установка ширины блока QR кода
        /// </summary>
        private void SetModuleWidthOfQRCode(PosiflexPP6900QRCodeModuleWidth moduleWidth = PosiflexPP6900QRCodeModuleWidth.x3)
        {
            const byte pL = 0x03; // 0x03 -> Число байтов, следующих в команде
            const byte pH = 0x00;
            const byte cN = 0x31;
            const byte fn = 0x43;

            var n = (byte) moduleWidth; // Ширина блока QR кода

            ProtocolImplementation.SendCommand(new byte[] {0x1D, 0x28, 0x6B, pL, pH, cN, fn, n});
        }

        /// <summary>
        ///     Спецификация уровня исправления ошибок QR кода
        /// </summary>
        private void SpecifyQRCodeErrorCorrectionLevel(PosiflexPP6900QRCodeErrorCorrectionLevel errorCorrectionLevel)
        {
            const byte pL = 0x03; // 0x03 -> Число байтов, следующих в команде
            const byte pH = 0x00;
            const byte cN = 0x31;
            const byte fn = 0x45;

            var n = (byte) errorCorrectionLevel; // Уровень исправления ошибок QR кода

            ProtocolImplementation.SendCommand(new byte[] {0x1D, 0x28, 0x6B, pL, pH, cN, fn, n});
        }

        /// <summary>
        ///     Сохранение полученных данных в области хранения данных 2D кода
        /// </summary>
        private void StoreReceivedDataTo2DCodeDataStorageArea(Byte[] data)
        {
            // The length field counts cN, fn and m (3 bytes) plus the data. For example, 300 data
            // bytes give 303, so pL = 0x2F and pH = 0x01. Data longer than 65532 bytes would not
            // fit the two-byte field.
            var pLPH = 3 + data.Length;

            var pL = (byte) (pLPH%0x100);
            var pH = (byte) (pLPH/0x100);
            const byte cN = 0x31; // cN = 49
            const byte fn = 0x50; // fn = 80
            const byte n = 48;

            ProtocolImplementation.SendCommand(new byte[] {0x1D, 0x28, 0x6B, pL, pH, cN, fn, n}.Concat(data).ToArray());
        }

        /// <summary>
        ///     Печать 2D данных в области хранения данных 2D кода
        /// </summary>
        private void Print2DCodeDataIn2DCodeDataStorageArea()
        {
            const byte pL = 0x03;
            const byte pH = 0x00;
            const byte cN = 0x31; // cN = 49
            const byte fn = 0x51; // fn = 81
            const byte m = 48;

            ProtocolImplementation.SendCommand(new byte[] {0x1D, 0x28, 0x6B, pL, pH, cN, fn, m});
        }

        /// <summary>
        ///     Трансмиссия полного состояния принтера
        /// </summary>
        /// <returns>Полный статус принтера</returns>
        public PosiflexPP6900RealTimeFullStatus RealTimeFullStatusTransmission()
        {
            // The four queries run in sequence. A missing reply to any of them aborts the whole
            // status with a driver exception, so a partial status is never returned.
            var printerStatus = RealTimePrinterStatusTransmission();
            if (printerStatus == null)
                throw new PosiflexPP6900DriverException("Нет связи с устройством");

            var offlineStatus = RealTimeOfflineStatusTransmission();
            if (offlineStatus == null)
                throw new PosiflexPP6900DriverException("Нет связи с устройством");

            var errorStatus = RealTimeErrorStatusTransmission();
            if (errorStatus == null)
                throw new PosiflexPP6900DriverException("Нет связи с устройством");

            var paperStatus = RealTimePaperStatusTransmission();
            if (paperStatus == null)
                throw new PosiflexPP6900DriverException("Нет связи с устройством");

            return new PosiflexPP6900RealTimeFullStatus(printerStatus, offlineStatus, errorStatus, paperStatus);
        }

        /// <summary>
        ///     Трансмиссия состояния принтера (DLE EOT 1)
        /// </summary>
        /// <returns>Статус принтера</returns>
        public PosiflexPP6900RealTimePrinterStatus RealTimePrinterStatusTransmission()
        {
            // A null response means the device did not answer. It is passed up as null, and
            // RealTimeFullStatusTransmission turns it into an exception.
            var response = ProtocolImplementation.ExecuteCommand(0x10, 0x04, 0x01);

            if (response == null)
                return null;

            // The status replies carry fixed bits: bits 0 and 7 must be off and bits 1 and 4 must
            // be on. Any other value throws AssertionException, so a garbled or foreign reply is
            // never read as printer state.
            AssertBitMask(response, false, true, null, null, true, null, null, false);

            return new PosiflexPP6900RealTimePrinterStatus
            {
                DrawerSignalIsHigh = response[2]
            };
        }

        /// <summary>
        ///     Трансмиссия состояния сбившегося принтера (DLE EOT 2)
        /// </summary>
        /// <returns>Статус сбившегося принтера</returns>
        public PosiflexPP6900RealTimeOfflineStatus RealTimeOfflineStatusTransmission()
        {
            var response = ProtocolImplementation.ExecuteCommand(0x10, 0x04, 0x02);

            if (response == null)
                return null;

            // Bit 5 (printing stopped by paper end) is left unchecked. Bits 2, 3 and 6 are then read
            // as cover, feed button and error.
            AssertBitMask(response, false, true, null, null, true, null, null, false);

            return new PosiflexPP6900RealTimeOfflineStatus
            {
                CoverOpen = response[2],
                FeedButtonPressed = response[3],
                ErrorOccured = response[6]
            };
        }

        /// <summary>
        ///     Трансмиссия статуса ошибки (DLE EOT 3)
        /// </summary>
        /// <returns>Статус ошибки</returns>
        public PosiflexPP6900RealTimeErrorStatus RealTimeErrorStatusTransmission()
        {
            var response = ProtocolImplementation.ExecuteCommand(0x10, 0x04, 0x03);

            if (response == null)
                return null;

            AssertBitMask(response, false, true, null, null, true, null, null, false);

            return new PosiflexPP6900RealTimeErrorStatus
            {
                AutoCutterError = response[3],
                UnrecoverableError = response[5],
                AutoRecoverableError = response[6]
            };
        }

        /// <summary>
        ///     Трансмиссия состояния бумаги (DLE EOT 4)
        /// </summary>
        /// <returns>Статус бумаги</returns>
        public PosiflexPP6900RealTimePaperSensorStatus RealTimePaperStatusTransmission()
        {
            var response = ProtocolImplementation.ExecuteCommand(0x10, 0x04, 0x04);

            if (response == null)
                return null;

            AssertBitMask(response, false, true, null, null, true, null, null, false);

            // Each paper condition is taken from two bits. Either bit of a pair being set is
            // enough to report near end or end.
            return new PosiflexPP6900RealTimePaperSensorStatus
            {
                PaperNearEnd = response[2] || response[3],
                PaperEnd = response[5] || response[6]
            };
        }

        /// <summary>
        ///     Буферизация тестового источника на устройство
        /// </summary>
        public void Buffer(String source)
        {
            Buffer(DefaultEncoding, source);
        }

        /// <summary>
        ///     Буферизация тестового источника на устройство
        /// </summary>
        public void Buffer(int codePage, String source)
        {
            // Encoding.GetEncoding throws for a code page the framework does not know.
            Buffer(Encoding.GetEncoding(codePage), source);
        }

        /// <summary>
        ///     Буферизация тестового источника на устройство
        /// </summary>
        public void Buffer(Encoding encoding, String source)
        {
            Buffer(source.GetBytes(encoding));
        }

        protected void Buffer(params byte[] source)
        {
            ProtocolImplementation.SendCommand(source);
        }

        protected static void AssertBitMask(BitArray source, params bool?[] responseMask)
        {
            // A null entry leaves that bit unchecked. Only the first responseMask.Length bits are
            // examined, and checking stops at the first mismatch because AssertBitMask throws.
            for (var i = 0; i < responseMask.Length; ++i)
            {
                var mask = responseMask[i];
                if (mask != null)
                {
                    AssertBitMask(source, i, mask.Value);
                }
            }
        }

        protected static void AssertBitMask(BitArray source, int bitIndex, bool bitMask)
        {
            AssertionHelper.AssertThat(source[bitIndex])
                .IsEqualTo(bitMask)
                .Return<AssertionException>(@"PosiflexPP6900DeviceDriver: Device response assertion failed - bit {0} should be fixed to {1}"
                            .FillWith(bitIndex, bitMask ? "ON" : "OFF"), null);
        }
    }
}
