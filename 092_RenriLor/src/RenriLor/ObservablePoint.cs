using System;

namespace RenriLor
{
    /// <summary>
    /// Classe que define um ponto com sobrecarga do evento ValuesChanged, o mesmo é ativado sempre que os valores do ponto 
    /// forem modificados
    /// </summary>
    public class ObservablePoint
    {
        /// <summary>
        /// Evento responsável por receber o evento de modificação dos valores
        /// </summary>
        public event EventHandler ValuesChanged;
        /// <summary>
        /// Valor no eixo X
        /// </summary>
        private float fX;
        /// <summary>
        /// Valor no eixo Y
        /// </summary>
        private float fY;
        /// <summary>
        /// Construtor da classe de ponto observável, o construtor inicializa os valores com valores default.
        /// </summary>
        public ObservablePoint()
        {
            // The default point is (1, 1), not the origin. Constructors write the fields directly,
            // so no ValuesChanged event is raised during construction.
            fX = 1f;
            fY = 1f;
        }
        /// <summary>
        /// Construtos da classe recebe as coordenadas X e Y como valores float
        /// </summary>
        /// <param name="x">Valor da coordenada X</param>
        /// <param name="y">Valor da coordenada Y</param>
        public ObservablePoint(float x, float y)
        {
            fX = x;
            fY = y;
        }
        /// <summary>
        /// Construtor da classe de ponto observável recebe um ponto observável como parâmetro e o faz uma cópia do mesmo
        /// </summary>
        /// <param name="Other">Coordenadas do ponto cópia</param>
        public ObservablePoint(ObservablePoint Other)
        {
            // Only the coordinates are copied; the new point starts with no ValuesChanged
            // subscribers. A null Other throws NullReferenceException.
            fX = Other.fX;
            fY = Other.fY;
        }

        /// <summary>
        /// Coordenada X do ponto
        /// </summary>
        public float X
        {
            get { return fX; }
            set
            {
                fX = value;
                // This fires on every set, even when the value is unchanged. Setting X then Y
                // raises two events, and a handler run after the X change still sees the old Y.
                InvokeValuesChanged();
            }
        }
        /// <summary>
        /// Coordenada Y do ponto
        /// </summary>
        public float Y
        {
            get { return fY; }
            set
            {
                fY = value;
                InvokeValuesChanged();
            }
        }
        /// <summary>
        /// Método responsável por executar o evento ValuesChanged caso o mesmo esteja preenchido
        /// </summary>
        private void InvokeValuesChanged()
        {
            // With no subscribers, setting a coordinate only stores the value.
            if (ValuesChanged != null)
            {
                ValuesChanged(this, EventArgs.Empty);
            }
        }
    }
}
