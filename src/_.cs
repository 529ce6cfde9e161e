public class _ : GameUtils { }
