/*
 * Writes a MeasurementDAO to text with XmlSerializer and reads it back, checking that the curve
 * model, upper spec, measured points and the gauge, abrasive and flapper fields keep their values.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using WvvmDemo.Model;
using Xunit;

public class MeasurementDAOTests
{
    [Fact]
    public void MeasurementDAO_ComesBackWholeThroughXml()
    {
        var dao = new MeasurementDAO
        {
            SatCurveModel = "Exp3P",
            UpperSpec = 0.3,
            MeasuredValues = new ObservableCollection<MeasuredValue>
            {
                new MeasuredValue { Time = 2, Height = 0.11 },
                new MeasuredValue { Time = 4, Height = 0.17 },
            },
        };
        // These assign into nested objects without creating them, so a new MeasurementDAO already
        // holds all three instances.
        dao.AlmenGage.SerialNumber = "G-17";
        dao.Abrasive.Type = "S230";
        dao.Flapper.LotNumber = "F-3";
        var serializer = new XmlSerializer(typeof(MeasurementDAO));
        var writer = new StringWriter();

        serializer.Serialize(writer, dao);
        // The read-back object is built only from the written text, so every matching value shows
        // that field was both written and read.
        var back = (MeasurementDAO)serializer.Deserialize(new StringReader(writer.ToString()));

        Assert.Equal("Exp3P", back.SatCurveModel);
        Assert.Equal(0.3, back.UpperSpec);
        Assert.Equal(2, back.MeasuredValues.Count);
        // Checks the second point's values, not just the count, so the order is kept.
        Assert.Equal(4, back.MeasuredValues[1].Time);
        Assert.Equal(0.17, back.MeasuredValues[1].Height);
        Assert.Equal("G-17", back.AlmenGage.SerialNumber);
        Assert.Equal("S230", back.Abrasive.Type);
        Assert.Equal("F-3", back.Flapper.LotNumber);
    }
}
