using UnityEngine;

public class PlayerPickup : MonoBehaviour
{
    public GameObject PlayerWeapon;
    public GameObject PlayerItem;
    public bool isNodeNew = true;
    public GameObject[] weapons;
    public GameObject[] items;
    public Transform weaponContainer;

    //load every weapon into an array "Weapons"
    public void loadWeapons(){
        weapons = Resources.LoadAll<GameObject>("Prefabs/Weapons");
        int weaponValue = 0;
        foreach(GameObject weapon in weapons){
            Debug.Log("Item ID: " + weaponValue + ". Weapon: " + weapon);
            weaponValue = weaponValue+1;
        }
    }

    //get containers for the items and weapons
    public void getContainers(){
        if(GetComponent<Unit>().playerID == 1){
            weaponContainer = GameObject.FindGameObjectWithTag("WeaponContainer1").transform;
        }
        else if (GetComponent<Unit>().playerID == 2){
            weaponContainer = GameObject.FindGameObjectWithTag("WeaponContainer2").transform;
        }
    }

    //loads every non-active item into an array called "Items"
    public void loadActiveItems(){
        items = Resources.LoadAll<GameObject>("Prefabs/Passive Items");
    }

    //equips the parameters it passes into the weapon slot or to the item slot
    public void Equip(GameObject equippable, string equipType)
    {
        if(equipType == "Weapon")
        {
            Debug.Log("Equipping the " + equippable.name);
            //delete the prefab as a child of the weaponContainer, then instatiate
            foreach(Transform child in weaponContainer.GetComponentInChildren<Transform>()) //iterate over the children within the container
            {
                if(child.tag == "Weapon") //if child's tag matches Weapon, destroy.
                {
                    Destroy(child.gameObject); //destroy the child within the iteration
                } 
            }
            Instantiate(equippable, weaponContainer); //instatiate the object into the weaponContainer object as its child
        }
        else if(equipType == "Item")
        {
            
        }
    }

    //get a random weapon or item from the games inventory
    public void RandomItemWeapon(int tier)
    {
        loadWeapons();
        getContainers();
        if(weapons == null)
        {
            loadWeapons();
        }
        if(items == null)
        {
            loadActiveItems();
        }
        int TypePicked = 1;
        Debug.Log(TypePicked);

        
        switch(TypePicked)
        {
            case 1: //if the game wants to pick a weapon
                int chosenWeaponValue = Random.Range(0, weapons.Length);
                PlayerWeapon = weapons[chosenWeaponValue];
                Debug.Log("Player has picked up a " + weapons[chosenWeaponValue]);
                Equip(PlayerWeapon, "Weapon");
                break;
            case 2:
                int chosenActiveItemValue = Random.Range(0, items.Length);
                PlayerItem = items[chosenActiveItemValue];
                Debug.Log("Player has picked up a " + items[chosenActiveItemValue]);
                Equip(PlayerItem, "Item");
                break;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.name == "Node - Pickup Tier 1")
        {
            Debug.Log("Weapon Pickup Tier 1");
            RandomItemWeapon(1);
        }
        if(collision.gameObject.name == "Node - Pickup Tier 2")
        {
            Debug.Log("Weapon Pickup Tier 2");
            RandomItemWeapon(2);
        }
        if(collision.gameObject.name == "Node - Minigame 1")
        {
            Debug.Log("Minigame 1");
        }
        if (collision.gameObject.name == "Node - Minigame 2")
        {
            Debug.Log("Minigame 2");
        }
    }
}
