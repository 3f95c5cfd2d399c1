namespace st.net.NetBase
{
    /// <summary>
    /// Draws from a random chest (DrawRef id) once or ten times.
    /// </summary>
    public class pt_req_select_chest_c905
    {
        public int draw_id;
        public int times;
    }
}
