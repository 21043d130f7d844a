/*
 * Plain record of an Almen gauge: serial number, type and manufacturer.
 */
namespace WvvmDemo.Model
{
    public class AlmenGage
    {
        public string SerialNumber { get; set; }
        public string Type { get; set; }
        public string Manufacture { get; set; }
    }
}
