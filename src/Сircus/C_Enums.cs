namespace Сircus
{
    public class C_Enums
    {
        public enum me_typeLocation
        {
            Menu,
            Lang,
            Game1,
            Game2,
            Game3,
            Game4,
            Game5,
            Game6
        }

        /// <summary>
        /// C_Menu.f_Click(int) takes these by number, so the order counts.
        /// </summary>
        public enum me_ButtonType
        {
            Play,
            Game2,
            Game3,
            Game4,
            Game5,
            Game6,
            SoundOn,
            Like,
            MoreGame,
            Buy,
            Back,
            Lang,
            Exit,
            OBTAVEL
        }

        /// <summary>
        /// What the strongman lifts: a thing, a person or a second person.
        /// </summary>
        public enum me_itemType
        {
            Item,
            Pers,
            Pers2
        }

        /// <summary>
        /// What is thrown to the elephant: a ball or anything else.
        /// </summary>
        public enum me_itemJungler
        {
            Ball,
            Item
        }

        /// <summary>
        /// The clown's tricks; each name is a bool of the clown's Animator.
        /// </summary>
        public enum me_itemClown
        {
            umbrella,
            hoop
        }
    }
}
