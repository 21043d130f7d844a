/*
 * Loads and saves measurement files as XML through XmlSerializer on MeasurementDAO, and lets the
 * user pick a logo image. OpenFile deserializes a file and then fills in creation and modification
 * dates that the file lacks from the file system's timestamps. Save copies the fields of a
 * MeasurementData into a new DAO, blanking the details of whichever peening mode is inactive, and
 * writes it out. Both report failures in an error message box and signal them through a null or
 * false return instead of throwing.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using WvvmDemo.Model;
using WvvmDemo.Properties;

namespace WvvmDemo.Service
{
    internal class FileService
    {
        public MeasurementDAO OpenFile(string InputFilePath)
        {
            // Replaced by the deserialized object on success; any failure returns null instead, so
            // callers must check for null.
            MeasurementDAO measurementDAO = new MeasurementDAO();
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(MeasurementDAO));
                using (FileStream inStream = new FileStream(InputFilePath, FileMode.Open))
                {
                    XmlReader xmlReader = XmlReader.Create(inStream);
                    measurementDAO = (MeasurementDAO)xmlSerializer.Deserialize(xmlReader);
                    inStream.Close();
                }
                // Runs after the stream is disposed; the file system is only asked for timestamps.
                measurementDAO = SetDatesIfNotExisting(measurementDAO, InputFilePath);
                return measurementDAO;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return null;
            }
        }

        private MeasurementDAO SetDatesIfNotExisting(MeasurementDAO openedData, string InputFilePath)
        {
            // A year before 1900, such as the year 1 of a default DateTime, counts as not set and
            // is replaced by the file's creation time.
            if (openedData.CreationDate.Year < 1900)
            {
                openedData.CreationDate = File.GetCreationTime(InputFilePath);
            }
            if (openedData.LastModificationDate.Year < 1900)
            {
                // Same rule for the modification date, using the file's last write time.
                openedData.LastModificationDate = File.GetLastWriteTime(InputFilePath);
            }
            return openedData;
        }

        public string OpenLogoFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image files|*.jpg; *.jpeg; *.png";
            if (openFileDialog.ShowDialog().GetValueOrDefault())
            {
                FileInfo fileInfo = new FileInfo(openFileDialog.FileName);
                // Integer division truncates, e.g. 600,000 bytes gives 585 KB and triggers the
                // warning, while 512,000 bytes gives exactly 500 and does not.
                int fileSizeKB = (int)fileInfo.Length / 1024;
                if (fileSizeKB > 500)
                {
                    // The resource text's "#&#" placeholder becomes the size, e.g. "585 KB"; the
                    // warning is informational and the file is still returned.
                    System.Windows.MessageBox.Show(Resources.WarningLogoFileSize.Replace("#&#", fileSizeKB.ToString("N0") + " KB"), "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                }
                return openFileDialog.FileName;
            }
            // An empty string signals that the dialog was cancelled.
            return "";
        }

        public bool Save(string FilePath, MeasurementData MeasurementData)
        {
            MeasurementDAO measurementDAO = new MeasurementDAO();
            // The version is taken from the running build at save time, not carried over from the
            // opened file.
            measurementDAO.Version = BuildInfoService.GetVersion();
            measurementDAO.CreationDate = MeasurementData.CreationDate;
            measurementDAO.LastModificationDate = MeasurementData.LastModificationDate;
            measurementDAO.StripType = MeasurementData.SelectedStripType;
            measurementDAO.SatCurveModel = MeasurementData.SelectedSatCurveModel;
            measurementDAO.MeasuredValues = MeasurementData.MeasuredValues;
            measurementDAO.FlapPeeningMode = MeasurementData.FlapPeeningMode;
            measurementDAO.ShotPeeningMode = MeasurementData.ShotPeeningMode;
            // Only the active peening mode's details are kept, and the other mode's fields are
            // written as empty strings.
            if (MeasurementData.ShotPeeningMode)
            {
                measurementDAO.Abrasive.LotNumber = MeasurementData.Abrasive.LotNumber;
                measurementDAO.Abrasive.Type = MeasurementData.Abrasive.Type;
                measurementDAO.Abrasive.Manufacture = MeasurementData.Abrasive.Manufacture;
                measurementDAO.Flapper.Type = "";
                measurementDAO.Flapper.LotNumber = "";
            }
            // If both modes are set, this block runs last, so flapper data is kept and abrasive
            // data is blanked.
            if (MeasurementData.FlapPeeningMode)
            {
                measurementDAO.Flapper.Type = MeasurementData.Flapper.Type;
                measurementDAO.Flapper.LotNumber = MeasurementData.Flapper.LotNumber;
                measurementDAO.Abrasive.LotNumber = "";
                measurementDAO.Abrasive.Type = "";
                measurementDAO.Abrasive.Manufacture = "";
            }
            measurementDAO.FlappeeningCorrection = MeasurementData.SelectedFlapperCorrection;
            measurementDAO.UpperSpec = MeasurementData.SpecRangeIndicator.UpperLimit;
            measurementDAO.LowerSpec = MeasurementData.SpecRangeIndicator.LowerLimit;
            measurementDAO.TargetSpec = MeasurementData.SpecRangeIndicator.Target;
            measurementDAO.Operator = MeasurementData.Operator;
            measurementDAO.TestNumber = MeasurementData.TestNumber;
            measurementDAO.Project = MeasurementData.Project;
            measurementDAO.StripQuality1S = MeasurementData.StripQuality1S;
            measurementDAO.StripQuality1 = MeasurementData.StripQuality1;
            measurementDAO.StripQuality2 = MeasurementData.StripQuality2;
            measurementDAO.StripQualityCustom = MeasurementData.StripQualityCustom;
            // Custom strip quality text is stored only while the custom option is selected.
            if (MeasurementData.StripQualityCustom)
            {
                measurementDAO.CustomStripQuality = MeasurementData.CustomStripQuality;
            }
            else
            {
                measurementDAO.CustomStripQuality = "";
            }
            measurementDAO.StripManufacture = MeasurementData.StripManufacture;
            measurementDAO.StripLotNumber = MeasurementData.StripDefaultLotNumber;
            measurementDAO.TimeUnitSec = MeasurementData.IsTimeUnitSecond;
            measurementDAO.TimeUnitMin = MeasurementData.IsTimeUnitMinute;
            measurementDAO.TimeUnitCyc = MeasurementData.IsTimeUnitCycle;
            measurementDAO.TimeUnitFeedRateSecondIN = MeasurementData.IsTimeUnitFeedRateSecondIN;
            measurementDAO.TimeUnitFeedRateSecondMM = MeasurementData.IsTimeUnitFeedRateSecondMM;
            measurementDAO.TimeUnitFeedRateSecondZoll = MeasurementData.IsTimeUnitFeedRateSecondZoll;
            measurementDAO.HeightUnitMM = MeasurementData.IsHeightUnitMM;
            // The DAO names and the model names pair up crosswise: HeightUnitIN holds the 1000
            // variant and HeightUnitINabs holds the plain inch flag, so keep this mapping when
            // changing either side.
            measurementDAO.HeightUnitIN = MeasurementData.IsHeightUnitIN1000;
            measurementDAO.HeightUnitZoll = MeasurementData.IsHeightUnitZoll1000;
            measurementDAO.HeightUnitINabs = MeasurementData.IsHeightUnitIN;
            measurementDAO.HeightUnitZollAbs = MeasurementData.IsHeightUnitZoll;
            measurementDAO.AlmenGage.SerialNumber = MeasurementData.AlmenGage.SerialNumber;
            measurementDAO.AlmenGage.Type = MeasurementData.AlmenGage.Type;
            measurementDAO.AlmenGage.Manufacture = MeasurementData.AlmenGage.Manufacture;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(MeasurementDAO));
                // FileMode.Create overwrites an existing file, so a failure during serialization
                // can leave it partly written.
                using (FileStream outStream = new FileStream(FilePath, FileMode.Create))
                {
                    xmlSerializer.Serialize(outStream, measurementDAO);
                    outStream.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return false;
            }
        }
    }
}
