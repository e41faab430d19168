/*
 * Holds the string constants for Android test actions: each group pairs an action name, such as
 * "Tap" or "Set text", with the key names of that action's parameters. Code that matches actions
 * or reads their parameters has to use exactly the same text, so changing a value here changes
 * what gets matched. Because these are const fields, C# copies each value into every assembly that
 * uses it at compile time, so callers must be rebuilt after a change.
 */
using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    public class AndroidActionDescriptors
    {
        public const String Launch = "Launch";
        public const String LaunchPackage = "package";

        public const String Tap = "Tap";
        public const String TapType = "tapType";
        public const String TapCount = "tapCount";
        /// <summary>
        /// The keys "X" and "Y" are reused by the pinch and rotate groups below, so a key is unique
        /// only within one action's parameter set, not across the class.
        /// </summary>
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
        /// <summary>
        /// The constant is named Rotate but its value is "TwoFingerRotate", so anything matching on
        /// the text must use the value.
        /// </summary>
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

        /// <summary>
        /// From here on the action names contain spaces ("Set text", "Select row"), unlike the
        /// single-word names above, so they cannot be used as identifiers.
        /// </summary>
        public const String SetText = "Set text";
        public const String SetTextText = "text";

        public const String SetValue = "Set value";
        public const String SetValueValue = "value";

        public const String SetDate = "Set date";
        public const String SetDateDate = "date";

        public const String SelectRow = "Select row";
        public const String SelectRowRow = "row";
        public const String SelectRowGroup = "group";

        public const String Toggle = "Toggle";
        public const String ToggleValue = "toggleValue";

        public const String Zoom = "Zoom";
        public const String ZoomType = "zoomType";

        public const String PressHardwareKey = "Press hardware key";
        public const String PressHardwareKeyCode = "keyCode";

        public const String Gesture = "Gesture";
        public const String GestureTouches = "touches";

        /// <summary>
        /// Close has no parameter key in this class.
        /// </summary>
        public const String Close = "Close";
    }
}
