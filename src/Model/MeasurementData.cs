/*
 * Holds one measurement session: its dates, strip type, curve model, measured points, peening
 * mode, equipment records, spec range, operator details, strip quality and the chosen time and
 * height units. Units and strip qualities are kept as one bool per option, so nothing here keeps
 * two options from being true at once. MeasuredValues has no initializer and starts null, unlike
 * the four object properties below it.
 */
using System;
using System.Collections.ObjectModel;

namespace WvvmDemo.Model
{
    /// <summary>
    /// The live measurement set that FileService.Save writes out. Gauge, abrasive, flapper and
    /// spec range start as new instances, so they are never null.
    /// </summary>
    public class MeasurementData
    {
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string SelectedStripType { get; set; }
        public string SelectedSatCurveModel { get; set; }
        /// <summary>
        /// Starts null, so a collection must be assigned before points can be added.
        /// </summary>
        public ObservableCollection<MeasuredValue> MeasuredValues { get; set; }
        public bool FlapPeeningMode { get; set; }
        public bool ShotPeeningMode { get; set; }
        public Abrasive Abrasive { get; set; } = new Abrasive();
        public Flapper Flapper { get; set; } = new Flapper();
        public AlmenGage AlmenGage { get; set; } = new AlmenGage();
        public SpecRangeIndicator SpecRangeIndicator { get; set; } = new SpecRangeIndicator();
        public string SelectedFlapperCorrection { get; set; }
        public string Operator { get; set; }
        public string TestNumber { get; set; }
        public string Project { get; set; }
        /// <summary>
        /// Strip quality choices, one flag each.
        /// </summary>
        public bool StripQuality1S { get; set; }
        public bool StripQuality1 { get; set; }
        public bool StripQuality2 { get; set; }
        public bool StripQualityCustom { get; set; }
        public string CustomStripQuality { get; set; }
        public string StripManufacture { get; set; }
        public string StripDefaultLotNumber { get; set; }
        /// <summary>
        /// Time unit choices, one flag each; no property here holds the chosen unit as a single
        /// value.
        /// </summary>
        public bool IsTimeUnitSecond { get; set; }
        public bool IsTimeUnitMinute { get; set; }
        public bool IsTimeUnitCycle { get; set; }
        public bool IsTimeUnitFeedRateSecondIN { get; set; }
        public bool IsTimeUnitFeedRateSecondMM { get; set; }
        public bool IsTimeUnitFeedRateSecondZoll { get; set; }
        /// <summary>
        /// Height unit choices, one flag each.
        /// </summary>
        public bool IsHeightUnitMM { get; set; }
        public bool IsHeightUnitIN1000 { get; set; }
        public bool IsHeightUnitZoll1000 { get; set; }
        public bool IsHeightUnitIN { get; set; }
        public bool IsHeightUnitZoll { get; set; }
    }
}
