/*
 * Maps a tracking type and stage to the display text and icon of that stage. Name gives a short
 * label, Description a sentence and Image an SVG file name, each through an outer switch on type
 * and an inner switch on stage. All three take the same key pair, and their results match the
 * Name, Description and Image fields of TrackAndTraceStageDM. Any pair not listed, including a
 * stage outside the four handled, falls back to the method's initial value.
 */
namespace DalleRel.Model.TrackAndTrace
{
    public static class TrackAndTraceMessenger
    {
        public static string Name(enTrackAndTraceStage stage, enTrackAndTraceType type)
        {
            // This label is returned unchanged when the type is not one of the six cases below.
            string name = "Somewhere";
            switch (type)
            {
                case enTrackAndTraceType.Abstract:
                    // The inner switches have no default branch, so any stage value other than the
                    // four listed also leaves the initial label in place.
                    switch (stage)
                    {
                        // Abstract labels run Booked, In Progress, In Progress, Completed, so
                        // stages two and three cannot be told apart from the label alone.
                        case enTrackAndTraceStage.StageOne:
                            name = "Booked";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            name = "In Progress";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            name = "In Progress";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            name = "Completed";
                            break;
                    }
                    break;
                // Vehicle repeats the Abstract labels exactly; the two types differ only in Image,
                // which has no Vehicle case.
                case enTrackAndTraceType.Vehicle:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            name = "Booked";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            name = "In Progress";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            name = "In Progress";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            name = "Completed";
                            break;
                    }
                    break;
                // General and Freight share their labels from stage two on (Picked Up, In Transit,
                // Delivered) and differ only at stage one, where this reads Booked and Freight
                // reads Manifested.
                case enTrackAndTraceType.General:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            name = "Booked";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            name = "Picked Up";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            name = "In Transit";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            name = "Delivered";
                            break;
                    }
                    break;
                // Import labels name container events in order: booking, container pickup at stage
                // two, item delivery at stage three and dehire at stage four.
                case enTrackAndTraceType.ContainerImport:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            name = "Booked";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            name = "Container Picked Up";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            name = "Item Delivered";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            name = "Container Dehired";
                            break;
                    }
                    break;
                // Export labels move from empty pickup to full pickup to full delivery across
                // stages two to four, so every export stage has a distinct label.
                case enTrackAndTraceType.ContainerExport:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            name = "Booked";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            name = "Empty Picked Up";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            name = "Full Picked Up";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            name = "Full Delivered";
                            break;
                    }
                    break;
                // Freight is the only type whose stage one is not labelled Booked.
                case enTrackAndTraceType.Freight:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            name = "Manifested";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            name = "Picked Up";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            name = "In Transit";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            name = "Delivered";
                            break;
                    }
                    break;
            }
            return name;
        }
        public static string Description(enTrackAndTraceStage stage, enTrackAndTraceType type)
        {
            // This text is returned for any type or stage not handled below, in the same way as
            // the Name fallback.
            string description = "Description not found.";
            switch (type)
            {
                // Abstract and Vehicle share these four sentences. Stages two and three both read
                // "Transport in progress.", just as their labels do.
                case enTrackAndTraceType.Abstract:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            description = "Booked for transportation.";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            description = "Transport in progress.";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            description = "Transport in progress.";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            description = "Successfully transported.";
                            break;
                    }
                    break;
                case enTrackAndTraceType.Vehicle:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            description = "Booked for transportation.";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            description = "Transport in progress.";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            description = "Transport in progress.";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            description = "Successfully transported.";
                            break;
                    }
                    break;
                // General sentences speak to the item's owner. The stage three and stage four
                // texts are the same strings as Freight's, while stages one and two differ in
                // wording.
                case enTrackAndTraceType.General:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            description = "Your item has been booked, labeled and ready for collection.";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            description = "Your item has been pick up and is on board.";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            description = "Your item is being processed through our delivery network and heading towards the destination address.";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            description = "Your item has been delivered.";
                            break;
                    }
                    break;
                // Import stage one describes a booked time slot, although its label is plain
                // Booked. The other three sentences restate the labels.
                case enTrackAndTraceType.ContainerImport:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            description = "Time slot has been booked.";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            description = "Container has been picked up.";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            description = "Item has been delivered.";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            description = "Container has been dehired.";
                            break;
                    }
                    break;
                // Export stage one describes booking an empty container. The following sentences
                // track the empty and then the full container.
                case enTrackAndTraceType.ContainerExport:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            description = "Empty container has been booked.";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            description = "Empty Container has been picked up.";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            description = "Full Container has been picked up.";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            description = "Full Container has been delivered.";
                            break;
                    }
                    break;
                // The manifested wording at stage one matches Freight's Manifested label, unlike
                // General's booked wording.
                case enTrackAndTraceType.Freight:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            description = "Your item has been manifested, labeled and is ready for collection.";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            description = "Your item has been picked up and is on board.";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            description = "Your item is being processed through our delivery network and heading towards the destination address.";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            description = "Your item has been delivered.";
                            break;
                    }
                    break;
            }
            return description;
        }
        public static string Image(enTrackAndTraceStage stage, enTrackAndTraceType type)
        {
            // This file name is returned for unhandled pairs. It is also the result for every
            // Vehicle stage, since the switch below has no Vehicle case.
            string image = "CowIcon.svg";
            switch (type)
            {
                // Abstract uses ProcessingIcon.svg for the first and last stages and TruckIcon.svg
                // for the two middle stages, matching its repeated In Progress label.
                case enTrackAndTraceType.Abstract:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            image = "ProcessingIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            image = "TruckIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            image = "TruckIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            image = "ProcessingIcon.svg";
                            break;
                    }
                    break;
                // General and Freight use the same four icons: manifested, picked, truck,
                // delivered.
                case enTrackAndTraceType.General:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            image = "ManifestedIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            image = "PickedIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            image = "TruckIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            image = "DeliveredIcon.svg";
                            break;
                    }
                    break;
                // Import is the only type that uses Truck2Icon.svg, at stage four, and it puts
                // PickedIcon.svg at stage three.
                case enTrackAndTraceType.ContainerImport:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            image = "ProcessingIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            image = "TruckIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            image = "PickedIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            image = "Truck2Icon.svg";
                            break;
                    }
                    break;
                // Export shares TruckIcon.svg between stages two and three, although their labels
                // differ, and ends with PickedIcon.svg.
                case enTrackAndTraceType.ContainerExport:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            image = "ProcessingIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            image = "TruckIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            image = "TruckIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            image = "PickedIcon.svg";
                            break;
                    }
                    break;
                case enTrackAndTraceType.Freight:
                    switch (stage)
                    {
                        case enTrackAndTraceStage.StageOne:
                            image = "ManifestedIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageTwo:
                            image = "PickedIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageThree:
                            image = "TruckIcon.svg";
                            break;
                        case enTrackAndTraceStage.StageFour:
                            image = "DeliveredIcon.svg";
                            break;
                    }
                    break;
            }
            return image;
        }
    }
}
