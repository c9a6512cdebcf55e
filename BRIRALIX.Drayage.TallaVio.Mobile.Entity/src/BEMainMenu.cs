/*
 * Holds the display state of one main-menu entry: its MenuPosition, header, text and list flags,
 * route flags with a label, and an external move id. Every property has a private backing field
 * that it changes only through SetProperty, inherited from BaseEntity, with the property's name
 * passed as a string.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;


namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    /// <summary>
    ///  Business Entity for the main Menu
    ///  <para>version 1.0.0</para>
    /// </summary>
    public class BEMainMenu : BRIRALIX.Drayage.TallaVio.Mobile.Entity.Infrastructure.BaseEntity
    {
        private ViewConstants.MenuPosition _position;

        /// <summary>
        /// The property name is the lowercase "position", and the same lowercase string is passed
        /// to SetProperty below, so any code that names it as text must use that spelling.
        /// </summary>
        public ViewConstants.MenuPosition position
        {
            get { return _position; }
            set
            {
                // Names are written as string literals rather than nameof, so renaming any
                // property in this class means editing its string too.
                SetProperty(ref _position, value, "position");
            }
        }

        private bool _IsOngoingHeader;
        public bool IsOngoingHeader
        {
            get { return _IsOngoingHeader; }
            set
            {
                SetProperty(ref _IsOngoingHeader, value, "IsOngoingHeader");
            }
        }

        private string _ExternalMoveId;
        public string ExternalMoveId
        {
            get { return _ExternalMoveId; }
            set
            {
                SetProperty(ref _ExternalMoveId, value, "ExternalMoveId");
            }
        }


        private string _Text;
        public string Text
        {
            get { return _Text; }
            set
            {
                SetProperty(ref _Text, value, "Text");
            }
        }


        private bool _IsText;
        public bool IsText
        {
            get { return _IsText; }
            set
            {
                SetProperty(ref _IsText, value, "IsText");
            }
        }

        private bool _IsList;
        public bool IsList
        {
            get { return _IsList; }
            set
            {
                SetProperty(ref _IsList, value, "IsList");
            }
        }

        private bool _IsOnRoute;
        public bool IsOnRoute
        {
            get { return _IsOnRoute; }
            set
            {
                SetProperty(ref _IsOnRoute, value, "IsOnRoute");
            }
        }

        /// <summary>
        /// Though named like a color, this is a bool, read and set like the other flags.
        /// </summary>
        private bool _RouteBackgroundColor;
        public bool RouteBackgroundColor
        {
            get { return _RouteBackgroundColor; }
            set
            {
                SetProperty(ref _RouteBackgroundColor, value, "RouteBackgroundColor");
            }
        }

        private string _RouteLabelText;
        public string RouteLabelText
        {
            get { return _RouteLabelText; }
            set
            {
                SetProperty(ref _RouteLabelText, value, "RouteLabelText");
            }
        }
    }
}
