using UnityEngine;

/// <summary>
/// Drags a block under the mouse with the right button. The cursor creature is snapped onto the
/// block each step, so the next offset is measured from where the block now is.
/// </summary>
public class MovableBlock : MonoBehaviour
{
	private	bool	_moving;
	private	FireflyController 	_FC;
	private Rigidbody2D		_RB;
	private Vector2 		_previousPos;
	/// <summary>
	/// Block speed in units per second while dragged. The direction is normalized, so a multiplier
	/// of 5 gives 5 units/s however far the cursor moved.
	/// </summary>
	public	float		_dragMultiplier;

	public	bool		_gravity = true;

	public	LayerMask	_myLM;
	Vector3		_newVector;

	private	GameObject	_movingBlock;

	private void	Awake()
	{
		// Update reads this controller every frame while dragging, so the scene needs one.
		_FC = FindObjectOfType<FireflyController>();
	}
	void Update () 
	{
	
		// If the cursor is less than 0.01 units from the block, the velocity is set to zero.
		if(_moving)
		{
			//Calculo de la dirección (velocidad)
			Vector2 _direction = ((Vector2)_FC.transform.position - _previousPos).normalized;


			// "leftRight" and "upDown" blocks keep only one axis of the offset. If the cursor
			// moved only along the other axis, the normalized vector is zero and the block stays
			// put.
			if(_movingBlock.tag == "leftRight")
			{
				_direction = (new Vector2(_FC.transform.position.x, 0) - new Vector2(_previousPos.x, 0)).normalized;
			}
			else if(_movingBlock.tag == "upDown")
			{
				_direction = (new Vector2(0,_FC.transform.position.y) - new Vector2(0,_previousPos.y)).normalized;
			}
			//Si la distancia no es muy pequeña
			if(Mathf.Abs(Vector2.Distance(_FC.transform.position, _previousPos)) > 0.01f)
			{
				//Aplica la dirección (velocidad) en la que se mueve la bloque
				_RB.velocity = _direction * _dragMultiplier;
				//La posición actual se asigna a la previa
				_previousPos = _movingBlock.transform.position;
				//La posición del puntero se iguala a la de la bloque
				_FC.transform.position = _movingBlock.transform.position;
			}
			//Si la distancia es muy pequeña
			else
			{
				//La velocidad de la bloque es cero
				_RB.velocity = Vector2.zero;
			}

			//Si se suelta clik derecho del mouse
			if(Input.GetMouseButtonUp(1))
			{
				//Detener la bloque
				_RB.velocity = Vector2.zero;
				//Indica que no se esta moviendo una bloque
				_moving = false;

				// The tag decides gravity on release, overwriting the inspector value. Axis-locked
				// blocks keep gravityScale 0 and stay where they were dropped.
				if(_movingBlock.tag == "leftRight" || _movingBlock.tag == "upDown")
				{
					_gravity = false;
				}
				else
				{
					_gravity = true;
				}
				
				if(_gravity)
				{
					//Activar la gravedad
					_RB.gravityScale = 1;
				}
			}
		}
		else
		{
			//Almacena las coordenadas del mouse en X
			//Almacena las coordenadas del mouse en Y
			float x = Input.mousePosition.x;
			float y =  Input.mousePosition.y;

			//Convierte las coordenadas del mouse a coordenadas del mundo
			//Para esto se necesita un vector 3
			//No cambia X
			//Si cambia Y (como si fuera lo mismo)
			//En Z le damos la distancia entra la camara y el origen, pero la nececitamos en negativo
			_newVector = Camera.main.ScreenToWorldPoint(new Vector3(x, y, -Camera.main.transform.position.z));


			// A raycast with zero direction tests only the point under the mouse. The point's
			// depth is the negated camera z, so a camera at z = -10 gives depth 10 and a point on
			// the z = 0 plane.
			if(Input.GetMouseButtonDown(1))
			{

				//Lanza un rayo en la posición del mouse, con una dirección 0, con distancia infinita y con la Layer del FireFly
				RaycastHit2D hit = Physics2D.Raycast(_newVector, Vector2.zero, Mathf.Infinity, _myLM.value);

				Debug.DrawRay(_newVector,Vector2.up,Color.red);

				//Se le pega al objeto que tenga la layer del FireFly
				if(hit.collider != null)
				{
					//El gameobject con el que chocó
					_movingBlock = hit.collider.gameObject;
					//La posición inicial es la posición de la bloque.
					_previousPos = _movingBlock.transform.position;
					//Rigidbody del objeto con el que chocó
					_RB = _movingBlock.GetComponent<Rigidbody2D>();
					//División de gravedad a cero
					_RB.gravityScale = 0;
					//Se esta moviendo
					_moving = true;	

				}
			}
		}
	}
}
