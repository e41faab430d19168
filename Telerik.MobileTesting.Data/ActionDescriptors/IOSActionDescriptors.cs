/*
 * Names the iOS actions and their parameter keys. Launch takes "appId", where the Android and
 * hybrid launches take "package". The table and collection actions identify a cell by a row or
 * item key plus a "section" key. From Tap onward, the touch actions use the same strings as
 * AndroidActionDescriptors. Up to Tap there are no blank lines between groups, so only the name
 * prefix shows which action a key belongs to.
 */
using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    public class IOSActionDescriptors
    {
        public const String Launch = "Launch";
        public const String LaunchAppId = "appId";
        public const String Close = "Close";
        public const String PressKey = "Press key";
        public const String PressKeyType = "keyType";
        /// <summary>
        /// Scroll to item and Scroll to row both end with a "position" key; ScrollToRowPostion
        /// holds the same "position" value as ScrollToItemPosition.
        /// </summary>
        public const String ScrollToItem = "Scroll to item";
        public const String ScrollToItemItem = "item";
        public const String ScrollToItemSection = "section";
        public const String ScrollToItemPosition = "position";
        /// <summary>
        /// Type text takes its text under "value" and adds "delay", unlike Set text below, which
        /// uses "text".
        /// </summary>
        public const String TypeText = "Type text";
        public const String TypeTextValue = "value";
        public const String TypeTextDelay = "delay";
        public const String ScrollToRow = "Scroll to row";
        public const String ScrollToRowRow = "row";
        public const String ScrollToRowSection = "section";
        public const String ScrollToRowPostion = "position";
        /// <summary>
        /// Drag cell to index path gives both ends of the move, each as a row key and a section
        /// key, four keys in all.
        /// </summary>
        public const String DragCellToIndexPath = "Drag cell to index path";
        public const String DragCellToIndexPathFromRow = "fromRow";
        public const String DragCellToIndexPathFromSection = "fromSection";
        public const String DragCellToIndexPathToRow = "toRow";
        public const String DragCellToIndexPathToSection = "toSection";
        public const String Gesture = "Gesture";
        public const String GestureTouches = "touches";
        /// <summary>
        /// Select item and Select row differ only in their first key, "item" versus "row"; both
        /// take "section".
        /// </summary>
        public const String SelectItem = "Select item";
        public const String SelectItemItem = "item";
        public const String SelectItemSection = "section";
        /// <summary>
        /// This name starts with the same text as SelectRow's "Select row", so a prefix match would
        /// confuse the two; its second key is "component" rather than "section".
        /// </summary>
        public const String SelectRowInComponent = "Select row in component";
        public const String SelectRowInComponentRow = "row";
        public const String SelectRowInComponentComponent = "component";
        public const String SelectRow = "Select row";
        public const String SelectRowRow = "row";
        public const String SelectRowSection = "section";
        public const String SetDate = "Set date";
        public const String SetDateDate = "date";
        public const String SelectSelectionItem = "Select selection item";
        public const String SelectSelectionItemIndex = "index";
        public const String SetText = "Set text";
        public const String SetTextText = "text";
        /// <summary>
        /// The switch action is named "Toggle Switch", not "Toggle" as on Android, and its key is
        /// "toggle" rather than "toggleValue".
        /// </summary>
        public const String ToggleSwitch = "Toggle Switch";
        public const String ToggleSwitchToggle = "toggle";
        /// <summary>
        /// The action is named "Set Range Value", while the constant is SetRange; its one key is
        /// "value".
        /// </summary>
        public const String SetRange = "Set Range Value";
        public const String SetRangeValue = "value";
        public const String Tap = "Tap";
        public const String TapType = "tapType";
        public const String TapCount = "tapCount";
        public const String TapLocationX = "X";
        public const String TapLocationY = "Y";

        public const String Swipe = "Swipe";
        public const String SwipeDirection = "direction";

        public const String PinchIn = "PinchIn";
        public const String PinchInX = "X";
        public const String PinchInY = "Y";
        public const String PinchInDistance = "distance";
        public const String PinchInSteps = "steps";

        public const String PinchOut = "PinchOut";
        public const String PinchOutX = "X";
        public const String PinchOutY = "Y";
        public const String PinchOutDistance = "distance";
        public const String PinchOutSteps = "steps";

        public const String Rotate = "TwoFingerRotate";
        public const String RotateX = "X";
        public const String RotateY = "Y";
        public const String RotateAngle = "angle";

        public const String DragToPoint = "DragToPoint";
        public const String DragToPointStartX = "startX";
        public const String DragToPointStartY = "startY";
        public const String DragToPointEndX = "endX";
        public const String DragToPointEndY = "endY";
        public const String DragToPointSteps = "steps";

        public const String DragToDisplacement = "DragToDisplacement";
        public const String DragToDisplacementStartX = "startX";
        public const String DragToDisplacementStartY = "startY";
        public const String DragToDisplacementDisplacementX = "displacementX";
        public const String DragToDisplacementDisplacementY = "displacementY";
        public const String DragToDisplacementSteps = "steps";
    }
}
