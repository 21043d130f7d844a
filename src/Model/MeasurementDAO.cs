/*
 * Holds one measurement record as public fields: operator and project, measured values, gage,
 * abrasive and flapper settings, the chosen curve model, spec limits, strip details, language,
 * version and dates.
 */
using System;
using System.Collections.ObjectModel;
using WvvmDemo.Helpers;
using WvvmDemo.Model;

namespace WvvmDemo.Model
{
    public class MeasurementDAO
    {
        public String Operator;
        public String Project;
        public ObservableCollection<MeasuredValue> MeasuredValues;
        /// <summary>
        /// These three start as new instances, while MeasuredValues and the strings start null
        /// until assigned.
        /// </summary>
        public AlmenGage AlmenGage = new AlmenGage();
        public Abrasive Abrasive = new Abrasive();
        public Flapper Flapper = new Flapper();
        public String SatCurveModel;
        public Boolean FlapPeeningMode;
        public Boolean ShotPeeningMode;
        public String FlappeeningCorrection;
        public Double UpperSpec;
        public Double LowerSpec;
        public Double TargetSpec;
        public String StripType;
        public Boolean StripQuality1S;
        public Boolean StripQuality1;
        public Boolean StripQuality2;
        public Boolean StripQualityCustom;
        public String CustomStripQuality;
        public String StripLotNumber;
        public String StripManufacture;
        public String TestNumber;
        public String Language;
        public String Version;
        public DateTime CreationDate;
        public DateTime LastModificationDate;
        
        /// <summary>
        /// Each unit choice is stored as separate boolean flags. Nothing in this class stops
        /// several flags of one group from being set at once.
        /// </summary>
        public bool TimeUnitSec;
        public bool TimeUnitMin;
        public bool TimeUnitCyc;

        public bool TimeUnitFeedRateSecondMM;
        public bool TimeUnitFeedRateSecondIN;
        public bool TimeUnitFeedRateSecondZoll;

        public bool HeightUnitMM;
        public bool HeightUnitIN;
        public bool HeightUnitZoll;

        public bool HeightUnitINabs;
        public bool HeightUnitZollAbs;
    }
}
