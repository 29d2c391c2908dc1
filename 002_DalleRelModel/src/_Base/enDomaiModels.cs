/*
 * Codes for domain model kinds, set by hand and listed out of numeric order. Related kinds sit
 * side by side, as Job 20 with JobRequest 21 and SurveyAnswer 100 with Survey 101.
 */
namespace DalleRel.Model._Base
{
    public enum enDomaiModels
    {
        // default entity is to be added if nothing is resolved...
        Default = 1,
        /// <summary>
        /// Default is 1, so an unset value of 0 matches no member.
        /// </summary>
        Documents = 10,
        Job = 20,
        JobRequest = 21,
        JobLog = 30,
        Consignment = 40,
        Consignee = 120,
        Contact = 130,
        Item = 50,
        Leg = 60,
        Manifest = 65,
        LegToSignatureLink = 70,
        Packet = 80,
        PacketsMetadata = 90,
        Fleet = 150,
        SurveyAnswer = 100,
        Survey = 101,
        Signature = 110,
        SignatureToEntityLink = 111,
        GPS = 140,
        Goods = 121,

        CarStoreRecord = 200,

        LabelRecord = 250
    }
}
