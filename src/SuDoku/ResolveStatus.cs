/*
 * Carries a Status, plus error row and column fields the constructor leaves at zero.
 */
namespace SuDoku {
    public class ResolveStatus {
        public Status status;
        public int ErrorRowID;
        public int ErrorColumnID;

        public ResolveStatus(Status status) {
            this.status = status;
        }
    }
}
