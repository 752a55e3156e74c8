/*
 * Lets the player drag tagged UI items and swap them with other tagged items. Every instance polls
 * the mouse. On a press it raycasts the UI for the first object tagged UIDraggable, and an
 * instance with a matching item starts dragging it unless it is an empty slot. On release the item
 * swaps places with the draggable under the pointer or returns to where it was, then
 * gerenciadorMG4 and its sheets are refreshed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class UIElementDragger : MonoBehaviour
{
    public const string DRAGABLE_TAG = "UIDraggable";

    public bool emptySlot=false;
    public gerenciadorMG4 gerenciador;
    [SerializeField]
    private bool dragging = false;

    private Vector2 originalPosition;
    private Vector2 startPosition;

    private Transform objectToDrag;
    private Image objectToDragImage;

    /// <summary>
    /// Stays -1 until setImagem assigns it; it then holds the sprite number minus one.
    /// </summary>
    public int item = -1;
    public Image imagemItem;

    private List<RaycastResult> hitObjects = new List<RaycastResult>();

    void Awake()
    {
        gerenciador = FindObjectOfType<gerenciadorMG4>();
        emptySlot = GetComponent<UIElementDragger>().emptySlot;
        imagemItem = GetComponent<Image>();
        startPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        //ao pressionar o botão esquerdo do mouse
        if (Input.GetMouseButtonDown(0) && gerenciador.listaItensResposta.Count < 4)
        {
            // pegar item sobre o mouse, transform deste item
            objectToDrag = getDraggableTransformUnderMouse();

            if (objectToDrag != null)
            {
                if (!objectToDrag.gameObject.GetComponent<UIElementDragger>().emptySlot) { 
                        // Only instances whose item equals the hit object's item handle the press.
                        if (this.item == objectToDrag.gameObject.GetComponent<UIElementDragger>().item){
                        dragging = true;
                        // Making it the last sibling draws it on top of the other UI elements.
                        objectToDrag.SetAsLastSibling();
                        originalPosition = objectToDrag.position;
                        objectToDragImage = objectToDrag.GetComponent<Image>();
                        // Turning off raycastTarget lets the drop raycast see the item beneath
                        // instead of the dragged one.
                        objectToDragImage.raycastTarget = false;

                        gerenciador.alimentoStartDrag(objectToDrag.gameObject.GetComponent<UIElementDragger>());
                    }
                }
            }
            }

        if (dragging)
        {
            // Follows the mouse each frame while dragging.
            objectToDrag.position = Input.mousePosition;
        }

        //ao soltar o botao o mouse
        if (Input.GetMouseButtonUp(0))
        {
            if (dragging && objectToDrag != null)
            {
                dragging = false;

                Transform dropTarget = getDraggableTransformUnderMouse();

                if (dropTarget != null)
                {
                    // Swap: the dragged item takes the target's place, and the target moves to
                    // where the dragged item started.
                    objectToDrag.position = dropTarget.position;
                    dropTarget.position = originalPosition;
                }
                else
                {
                    objectToDrag.position = originalPosition;
                }

                objectToDragImage.raycastTarget = true;
                gerenciador.updateListaItensSelecionados();
                // Refreshes the selection list and the sheet colours after every drop, whether or
                // not a swap happened.
                foreach (sheetScript s in gerenciador.listaSheets) { s.updateColor(); }
            }
        }
    }


    /// <summary>
    /// Dado um ponto na tela, retorna o objeto sobre este ponto.
    /// </summary>
    /// <returns>
    /// The objects under mouse.
    /// </returns>
    private GameObject getObjectsUnderMouse()
    {
        var pointer = new PointerEventData(EventSystem.current);
        pointer.position = Input.mousePosition;

        // RaycastAll clears hitObjects and refills it, sorted nearest first.
        EventSystem.current.RaycastAll(pointer, hitObjects);

        if(hitObjects.Count <= 0){
            return null;
        }

        foreach (var x in hitObjects)
        {
            // Returns the first hit with the tag, so untagged objects lying on top are passed
            // over.
            if(x.gameObject.tag == DRAGABLE_TAG)
            {
                return x.gameObject;
            }
        }

        return null;
    }


    /// <summary>
    /// Dado um ponto na tela, retorna o objeto sobre este ponto.
    /// </summary>
    /// <returns>
    /// The draggable transform under mouse.
    /// </returns>
    private Transform getDraggableTransformUnderMouse()
    {
        GameObject clickedObject = getObjectsUnderMouse();

        if (clickedObject != null && clickedObject.tag == DRAGABLE_TAG)
        {
            return clickedObject.transform;
        }

        return null;
    }

    public bool getDraggingStatus()
    {
        return dragging;
    }

    public void setImagem(int value)
    {
        // setImagem(5) sets item to 4 and loads the sprite asset named "5".
        item = value-1;
        imagemItem.sprite = Resources.Load<Sprite>(value.ToString());
    }

    public void setStartPosition() 
    {
        // Restores the position captured in Awake.
        transform.position = startPosition;
    }

}
