using DalleRel.Model.Label;

namespace DalleRel.Model.Label
{
    /// <summary>
    /// Client specific definit template.  This allows the system to render different layouts
    /// </summary>
    public enum enLabelTemplateType
    {
        /// <summary>
        /// No explicit numbers, so reordering changes stored values.
        /// </summary>
        CalriVanNZJobItem100x150,
        InternalJobItem100x150,
        NoBrandJobItem100x150,
        NoBrandSimplifiedJobItem100x150,
        ObnoniaPackagingNZJobItem100x150,
        
        /// <summary>
        /// The main job item label that shows all available information
        /// </summary>
        DalleRelJobItem100x150,
        
        /// <summary>
        /// The main label but with no barcode defined.  Originally meant to be used in customers where their will be no labels containing barcode.
        /// </summary>
        DalleRelJobItemMain100x150,
        DallerelSimplifiedJobItem100x150,
        UnitedJobItem100x150,
        AldeniaJobItem100x150,
        AldeniaSimplifiedJobItem100x150
    }

    /// <summary>
    /// Describes how the label is meant to be outputted
    /// </summary>
    public enum enLabelOutputFormat
    {
        /// <summary>
        /// PNG is 0 and PDF is 1.
        /// </summary>
        PNG,
        PDF
    }


    /// <summary>
    /// Defines what pattten to be used to test print a label.  
    /// </summary>
    public enum enLabelTemplateTestPattern
    {
        /// <summary>
        /// Numbers follow declaration order.
        /// </summary>
        TestPattern100x174,
        TestPattern40x40
    }
}
